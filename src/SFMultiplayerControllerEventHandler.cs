/*
 * Runs the session start-up protocol on top of SFMultiplayerController using controller-reserved
 * event ids. The sequence is: the server sends WhoIAm once all connections exist; each client
 * answers with its own WhoIAm; when the server knows every expected player it sends WhoEveryoneIs;
 * clients store the others and reply ReadyToBegin; once all are ready, the server runs numbered
 * ping rounds with each peer and then sends each a TimeSyncedBegin with a clock offset and a
 * shared begin time. Every message is queued as reliable, goes to all peers, and is filtered by
 * ToId where it targets one player.
 */
using UnityEngine;

public class SFMultiplayerControllerEventHandler
{
	SFMultiplayerController multiplayerController;
	SFMultiplayerControllerPlayerHandler playerHandler;
	/// <summary>
	/// Limits WhoIAm to one send per handler; a new connection gets a new handler and can send
	/// again.
	/// </summary>
	bool haveSentWhoIAm;
	
	public SFMultiplayerControllerEventHandler(SFMultiplayerController multiplayerControllerIn, SFMultiplayerControllerPlayerHandler playerHandlerIn)
	{
		multiplayerController = multiplayerControllerIn;
		playerHandler = playerHandlerIn;
	}
	
	public bool EventIdTypeIsControllerReserved(int idType)
	{
		// The range is inclusive at both ends.
		return idType >= (int)SFMultiplayerReservedIdType.ControllerReservedStart && idType <= (int)SFMultiplayerReservedIdType.ControllerReservedEnd;
	}
	
	public void ReceivedControllerReservedEventDataWithIdFromPeer(byte[] data, int idType, string peerId)
	{
		if(idType == (int)SFMultiplayerReservedIdType.WhoIAm)
		{
			SFMultiplayerEventWhoIAm whoIAm = new SFMultiplayerEventWhoIAm(data);
			
			// A WhoIAm from the server means this side is a client, which answers with its own. A
			// WhoIAm from a client is acted on only by the server.
			if(whoIAm.PlayerInfo.IsServer)
			{
				// I'm a client, I need to tell the server about myself
				SendEventWhoIAm(multiplayerController.ConnectIdStringForMyself());
			}
			else if(multiplayerController.IAmServer)
			{
				// I'm a server, and this dude is a client, add him and see if the game is ready to roll
				playerHandler.AddPlayerInfoWithIdString(whoIAm.PlayerInfo, whoIAm.PlayerInfo.IdString);
				
				// The server never stores its own info in AllPeers, so this compares the number of
				// clients with NumberOfExpectedPlayers.
				if(playerHandler.AllPeers.Count == playerHandler.NumberOfExpectedPlayers)
				{
					SendWhoEveryoneIs();
				}
			}
		}
		else if(idType == (int)SFMultiplayerReservedIdType.WhoEveryoneIs)
		{
			SFDebug.Assert(!multiplayerController.IAmServer, "how'd we get here while I'm server?");
			
			// Someone thought I was a new guy and gave me a list and now we're waiting to start the game
			SFMultiplayerEventWhoEveryoneIs whoEveryone = new SFMultiplayerEventWhoEveryoneIs(data);
			foreach(SFMultiplayerEventWhoIAm whoIAm in whoEveryone.WhoIAms)
			{
				// Entries are skipped by IdNum, so this client's own entry is not added, while the
				// server's and the other clients' entries are.
				if(whoIAm.PlayerInfo.IdNum != playerHandler.MyPlayerInfo.IdNum)
				{
					playerHandler.AddPlayerInfoWithIdString(whoIAm.PlayerInfo, whoIAm.PlayerInfo.IdString);
					Log("Received who EVERYONE is from " + (whoIAm.PlayerInfo.IsServer ? "[Server]" : "[A Client]") + " with peerId: " +  peerId + " IdString: " + whoIAm.PlayerInfo.IdString + " IdNum: " + whoIAm.PlayerInfo.IdNum + " fromId: " + SFMultiplayerEvent.FromIdForDataBytes(data));
				}
			}
			
			// Sent after the list is stored, telling the server this client is ready.
			SendReadyToBegin();
		}
		else if(idType == (int)SFMultiplayerReservedIdType.ReadyToBegin)
		{
			Log ("Recieved Ready to Begin!");
			
			if(multiplayerController.IAmServer)
			{
				int fromId = SFMultiplayerEvent.FromIdForDataBytes(data);
				SFPeerPlayerInfo theirInfo = playerHandler.PlayerInfoForIdNumber(fromId);
				SFDebug.Assert(theirInfo != null, "theirInfo is null!!!");
				theirInfo.ReadyToBegin = true;

				// Counts peers flagged ready; the ping test starts only when that count equals
				// NumberOfExpectedPlayers.
				int checkNum = 0;
				foreach(string key in playerHandler.AllPeers.Keys)
				{
					if(playerHandler.AllPeers[key].ReadyToBegin)
						checkNum++;
				}
				
				if(checkNum == playerHandler.NumberOfExpectedPlayers)
					StartPingTest();
			}
		}
		else if(idType == (int)SFMultiplayerReservedIdType.TimeSyncPing)
		{
			SFMultiplayerEventTimeSyncPing pingEvent = new SFMultiplayerEventTimeSyncPing(data);
			int fromId = SFMultiplayerEvent.FromIdForDataBytes(data);
			if(multiplayerController.IAmServer)
			{
				// Pings that arrive while no test is running, including late replies after a test
				// ends, are ignored.
				if(!playerHandler.AmPerformingTimeSync)
				{
					return;
				}
				
				string peerIdString = playerHandler.PlayerInfoForIdNumber(fromId).IdString;
				SFMultiplayerPingData pingData = playerHandler.PingData[peerIdString];
				// A reply counts only if it echoes the number last sent to that peer. The round
				// trip is measured from LastPingTime, which is then reset for the next ping.
				if(pingEvent.PingNum == pingData.PingCount)
				{
					float ticks = SFTime.realTime - pingData.LastPingTime;
					pingData.TotalPingTime += ticks;
					pingData.PingCount++;
					pingData.LastPingTime = SFTime.realTime;
				
					// Trace with MinRequiredPings 5: sending the first ping leaves PingCount at 1,
					// and each matched reply adds one. The test therefore ends once every peer has
					// returned four replies, and AveragePingDelay is those four round trips summed
					// and divided by 5.
					if(playerHandler.MinimumPingSamplesObtained())
					{
						playerHandler.EndTimeSyncPingTest();
						
						// Halving and then doubling gives back the largest average. For example,
						// 0.2 yields a start delay of 0.2 on the synced clock.
						float roundTripDelay = playerHandler.LargestPingedRoundtripDelay() / 2;
						float startDelayForAll = roundTripDelay * 2;	// Okay, this seems weird, but like, After the longest roundtrip, 
						// everyone else should be there by this point, hm...and even then we should have lag compensation

						foreach(string key in playerHandler.PingData.Keys)
						{
							int toId = playerHandler.PlayerInfoForIdString(key).IdNum;
						
							// Each peer's offset is half its own average. On receipt the peer sets
							// its clock to read this much immediately, while the server's clock
							// starts at 0.
							float clockOffsetForPeer = playerHandler.PingData[key].AveragePingDelay / 2;
							SFMultiplayerEventTimeSyncedBegin timeBegin = new SFMultiplayerEventTimeSyncedBegin();
							timeBegin.ToId = toId;
							timeBegin.StartClockOffset = clockOffsetForPeer;
							timeBegin.BeginTime = startDelayForAll;
							multiplayerController.AddEventForReliableTransmission(timeBegin);
						}
						
						// The server's clock starts right after the begin events are queued; those
						// events leave on the next Update.
						multiplayerController.ResetTimeSyncStampWithStartOffset(0);
						multiplayerController.SyncedBeginTime = startDelayForAll;
						
						// START GAME AT BEGIN TIME AFTER THINGS ARE STARTED
					}
					else
					{
						// This is only responding to it's own ping request
						SendPingNumberedToPeerId(pingData.PingCount, peerIdString);
					}
				}
				else
					SFDebug.LogError("Received out of order ping, got: " + pingEvent.PingNum + " expected: " + pingData.PingCount + " from: " + fromId + " to: " + pingEvent.ToId);
			}
			else	// I am a client
			{
				// Pings reach every peer, so a client answers only those whose ToId is its own
				// IdNum, echoing the same number back to the server.
				if(pingEvent.ToId == playerHandler.MyFromId())
				{
					// Ping the server back, as requested...(no need to update myself like server)
					SendPingNumberedToPeerId(pingEvent.PingNum, playerHandler.PlayerInforForServer().IdString);
				}
			}
		}
		else if(idType == (int)SFMultiplayerReservedIdType.TimeSyncedBegin)
		{
			Log ("Received Begin!*!");
			SFMultiplayerEventTimeSyncedBegin timeBegin = new SFMultiplayerEventTimeSyncedBegin(data);
			
			// Only the event addressed to this client applies. It starts the synced clock with the
			// given offset and arms the begin time that the controller's Update checks.
			if(timeBegin.ToId == playerHandler.MyFromId())
			{
				multiplayerController.ResetTimeSyncStampWithStartOffset(timeBegin.StartClockOffset);
				multiplayerController.SyncedBeginTime = timeBegin.BeginTime;
			}
		}
	}
	
	public bool SendEventWhoIAm(string idStringForMyself)
	{
		// Creates MyPlayerInfo on first use, and returns false without sending if WhoIAm was
		// already sent.
		if(!haveSentWhoIAm)
		{
			haveSentWhoIAm = true;
			if(playerHandler.MyPlayerInfo == null)
				playerHandler.GenerateMyPlayerInfo(idStringForMyself);
			
			SFMultiplayerEventWhoIAm whoIAm = new SFMultiplayerEventWhoIAm(playerHandler.MyPlayerInfo);
			multiplayerController.AddEventForReliableTransmission(whoIAm);
			
			return true;
		}
		
		return false;
	}
	
	public void SendWhoEveryoneIs()
	{
		SFMultiplayerEventWhoEveryoneIs whoEveryone = new SFMultiplayerEventWhoEveryoneIs();
		// The sender's own info goes first, followed by every entry in AllPeers.
		whoEveryone.AddEventData(new SFMultiplayerEventWhoIAm(playerHandler.MyPlayerInfo));
		foreach(string key in playerHandler.AllPeers.Keys)
		{
			whoEveryone.AddEventData(new SFMultiplayerEventWhoIAm(playerHandler.AllPeers[key]));
		}
		
		multiplayerController.AddEventForReliableTransmission(whoEveryone);
	}
	
	public void StartPingTest()
	{
		playerHandler.BeginNewTimeSyncPingTest();
		foreach(string key in playerHandler.AllPeers.Keys)
		{
			// Skips any entry matching this side's own id string. PingCount starts at 1 to match
			// the number of the ping being sent.
			if(key != playerHandler.MyPlayerInfo.IdString)
			{
				playerHandler.PingData[key].LastPingTime = SFTime.realTime;
				playerHandler.PingData[key].PingCount = 1;
				SendPingNumberedToPeerId(1, key);
			}
		}
	}
	
	public void SendPingNumberedToPeerId(int pingNum, string peerId)
	{
		SFMultiplayerEventTimeSyncPing sendPing = new SFMultiplayerEventTimeSyncPing();
		// The peer is looked up by id string in AllPeers, so the key must be present; the ping is
		// addressed to that peer's IdNum.
		sendPing.ToId = playerHandler.AllPeers[peerId].IdNum;
		sendPing.PingNum = pingNum;
		multiplayerController.AddEventForReliableTransmission(sendPing);
	}
	
	public void SendReadyToBegin()
	{
		multiplayerController.SendNoValueEventWithIdType((int)SFMultiplayerReservedIdType.ReadyToBegin);
	}
	
	private void Log(string logString)
	{
		SFDebug.LogOnScreen("SFMulEventHandler: " + logString);
	}
}
