/*
 * Tracks the players of one session: peers keyed by connection id string, this side's own info,
 * connection and player counts, and per-peer ping samples for time sync. SFMultiplayerPingData
 * holds one peer's running ping totals; the player handler creates these in
 * BeginNewTimeSyncPingTest and the event handler fills them in. Lookups by IdNum are linear scans
 * over AllPeers.
 */
using UnityEngine;
using System.Collections.Generic;

public class SFMultiplayerPingData
{
	/// <summary>
	/// PingCount must reach this value for every peer before MinimumPingSamplesObtained returns
	/// true.
	/// </summary>
	public static int MinRequiredPings = 5;
	
	public float	LastPingTime {get;set;}
	public float	TotalPingTime {get;set;}
	public int		PingCount {get;set;}
	
	public SFMultiplayerPingData()
	{
	}
	
	public float AveragePingDelay
	{
		// Divides by PingCount, which includes the initial 1 set when the first ping is sent, not
		// only completed round trips.
		get{ return TotalPingTime / PingCount; }
	}
}

public class SFMultiplayerControllerPlayerHandler
{
	private SFMultiplayerController	multiplayerController;
	
	/// <summary>
	/// Keyed by the id string carried in each WhoIAm; this side's own info is kept in MyPlayerInfo,
	/// not here.
	/// </summary>
	public Dictionary<string, SFPeerPlayerInfo>	AllPeers {get; private set;}
	/// <summary>
	/// Null until BeginNewTimeSyncPingTest first runs; each new test replaces it.
	/// </summary>
	public Dictionary<string, SFMultiplayerPingData> PingData {get; private set;}
	public bool							AmPerformingTimeSync {get; private set;}
	public SFPeerPlayerInfo				MyPlayerInfo {get;set;}
	public int							NumberOfConnectionsEstablished {get;set;}	// Once we reach max capacity, we can ask for confirmation of who we are
	public int							NumberOfExpectedPlayers {get;set;}
	
	public SFMultiplayerControllerPlayerHandler(SFMultiplayerController multiplayerControllerIn)
	{
		multiplayerController = multiplayerControllerIn;
		
		AllPeers = new Dictionary<string, SFPeerPlayerInfo>();
	}
	
	public int[] AllPeerIds()
	{
		// The order follows the dictionary's enumeration; an empty AllPeers gives an empty array.
		int[] ids = new int[AllPeers.Count];
		int i = 0;
		foreach(SFPeerPlayerInfo info in AllPeers.Values)
		{
			ids[i] = info.IdNum;
			i++;
		}
		return ids;
	}

	public SFPeerPlayerInfo AddPlayerInfoWithIdString(SFPeerPlayerInfo playerInfo, string idString)
	{
		AllPeers.Add(idString, playerInfo);
		return playerInfo;
	}
	
	public SFPeerPlayerInfo PlayerInfoForIdString(string idString)
	{
		if(AllPeers.ContainsKey(idString))
			return AllPeers[idString];
		else
			return null;
	}
	
	public SFPeerPlayerInfo PlayerInfoForIdNumber(int idNumber)
	{
		// Returns the first entry with that IdNum, or null.
		foreach(string key in AllPeers.Keys)
		{
			if(AllPeers[key].IdNum == idNumber)
				return AllPeers[key];
		}
		return null;
	}
	
	public SFPeerPlayerInfo PlayerInforForServer()
	{
		// Returns the first peer flagged IsServer, or null. On the server this is null, because
		// the server never stores its own info here.
		foreach(string key in AllPeers.Keys)
		{
			if(AllPeers[key].IsServer)
				return AllPeers[key];
		}

		return null;
	}
	
	public int IdNumberForIdString(string peerIdString)
	{
		if(AllPeers.ContainsKey(peerIdString))
			return AllPeers[peerIdString].IdNum;
		
		// An unknown id string is logged and -404 is returned.
		SFDebug.Log("Unknown peerId: <" + peerIdString +">");
		return -404;
	}
	
	public float AverageLatencyForPeerId(int peerId)
	{
		// Returns 0 for an unknown IdNum.
		SFPeerPlayerInfo theInfo = PlayerInfoForIdNumber(peerId);
		if(theInfo != null)
			return theInfo.AverageLatency();
		return 0;
	}
	
	public SFPeerPlayerInfo GenerateMyPlayerInfo(string myIdString)
	{
		// Created once; later calls return the existing info and ignore the argument. IdNum is a
		// random positive int, so MyFromId is nonzero after this runs.
		if(MyPlayerInfo == null)
		{
			MyPlayerInfo = new SFPeerPlayerInfo();
			MyPlayerInfo.IdString = myIdString;
			MyPlayerInfo.IdNum = SFMath.RandomPositiveInt();
			MyPlayerInfo.IsServer = multiplayerController.IAmServer;
		}
		return MyPlayerInfo;
	}
	
	public int MyFromId()
	{
		if(MyPlayerInfo != null)
			return MyPlayerInfo.IdNum;
		else
			return 0;
	}
	
	public void PlayersConnectedAndReady()
	{
		foreach(SFPeerPlayerInfo info in AllPeers.Values)
		{
			// Each known peer is reported by IdNum before the final all-ready call; EventDelegate
			// must be set.
			multiplayerController.EventDelegate.ConnectionEstablishedWithPeer(info.IdNum);
		}
		
		multiplayerController.EventDelegate.AllPlayersConnectedAndReady();
	}
	
	public void BeginNewTimeSyncPingTest()
	{
		// Starts a fresh table with a zeroed entry for each peer other than this side, then marks
		// the test as running.
		PingData = new Dictionary<string, SFMultiplayerPingData>();
		foreach(string key in AllPeers.Keys)
		{
			if(key != MyPlayerInfo.IdString)		// server can't ping server, oh no
				PingData[key] = new SFMultiplayerPingData();
		}
		AmPerformingTimeSync = true;
	}
	
	public bool MinimumPingSamplesObtained()
	{
		foreach(string key in PingData.Keys)
		{
			// Also returns true when PingData is empty, since no entry fails the check.
			if(PingData[key].PingCount < SFMultiplayerPingData.MinRequiredPings)
				return false;
		}
		return true;
	}
	
	public float LargestPingedRoundtripDelay()
	{
		// Returns the largest AveragePingDelay across peers, or 0 when there are none.
		float maxPingDelay = 0;
		foreach(string key in PingData.Keys)
		{
			if(PingData[key].AveragePingDelay > maxPingDelay)
				maxPingDelay = PingData[key].AveragePingDelay;
		}
		
		return maxPingDelay;
	}
	
	public void EndTimeSyncPingTest()
	{
		AmPerformingTimeSync = false;
	}
}
