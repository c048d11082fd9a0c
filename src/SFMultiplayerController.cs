/*
 * Runs one multiplayer session over a single connection. It creates the player and event handlers,
 * queues outgoing events, flushes them each Update, and filters incoming data before passing it on
 * to EventDelegate. The connection calls back through the ISFMultiplayerConnectionDelegate
 * methods. Reserved ids go to the event handler, which runs the join handshake and time sync;
 * other ids are dropped unless they are newer than the last packet of that type from that sender.
 * A synced clock stamps every outgoing event and measures latency on arrival.
 * AutoConnectWithNumberOfPlayersOverConnectionTypeWithMode must run before Update sends anything
 * or data arrives.
 */
using UnityEngine;
using System.Collections.Generic;

public class SFMultiplayerController : ISFMultiplayerConnectionDelegate
{
	private SFMultiplayerConnectionController	currentConnection;
	private float								startSyncTime = 0;
	private SFMultiplayerControllerEventHandler	eventHandler;
	private SFMultiplayerControllerPlayerHandler	playerHandler;
	/// <summary>
	/// One counter is shared by reliable and unreliable sends. It is incremented before each event,
	/// so the first event is numbered 1, and _EndConnection resets it to 0.
	/// </summary>
	private int									gamePacketNumber = 0;
	/// <summary>
	/// The outer key is the sender's fromId, the inner key is the event idType, and the value is
	/// the highest packet number accepted for that pair.
	/// </summary>
	private Dictionary<int, Dictionary<int, int>> lastReceivedPacketNumbersByPeerId = new Dictionary<int, Dictionary<int, int>>();
	/// <summary>
	/// DidFindAvailableHost only connects to a found host while this is true.
	/// </summary>
	bool isAutoConnecting;
	/// <summary>
	/// Queued events wait for the next Update that has a live connection; adding one never sends it
	/// immediately.
	/// </summary>
	private List<SFMultiplayerEvent> eventsAwaitingReliableTransmission = new List<SFMultiplayerEvent>();
	private List<SFMultiplayerEvent> eventsAwaitingUnreliableTransmission = new List<SFMultiplayerEvent>();
	public SFMultiplayerConnectionType	CurrentConnectionType {get;set;}
	public SFMultiplayerModeType		CurrentModeType {get;set;}				// Are we a server or client

	public bool							IAmServer {get; private set;}
	public float						SyncedBeginTime {get;set;}	// if positive, count down until event
	public ISFMultiplayerEventDelegate	EventDelegate {get;set;}

	public void Update()
	{
		// This fires once. With SyncedBeginTime 0.2, the first Update whose synced clock reads 0.2
		// or more calls PlayersConnectedAndReady and resets the value to 0. While the clock is
		// unset SyncedTimeValue is -1, so it cannot fire early.
		if(SyncedBeginTime > 0 && SyncedTimeValue() >= SyncedBeginTime)
		{
			SyncedBeginTime = 0;
			playerHandler.PlayersConnectedAndReady();
		}
		
		if(currentConnection != null)
		{
			currentConnection.Update();
			
			// Reliable events are flushed before unreliable ones in the same Update, so they
			// receive the lower packet numbers.
			if(eventsAwaitingReliableTransmission.Count > 0)
				SendEventsFromArrayWithMode(eventsAwaitingReliableTransmission, SFMultiplayerTransmissionMode.Reliable);
			
			if(eventsAwaitingUnreliableTransmission.Count > 0)
				SendEventsFromArrayWithMode(eventsAwaitingUnreliableTransmission, SFMultiplayerTransmissionMode.Unreliable);
		}
	}
	
	private void SendEventsFromArrayWithMode(List<SFMultiplayerEvent> theEvents, SFMultiplayerTransmissionMode mode)
	{
		// This is read once per flush and is 0 until the player handler has created MyPlayerInfo.
		int myFromId = playerHandler.MyFromId();

		foreach(SFMultiplayerEvent anEvent in theEvents)
		{
			gamePacketNumber++;
			// Each event is stamped with the sender id, its own packet number and the current
			// synced time (-1 before the clock is set), then sent to all peers.
			currentConnection.SendDataToAllWithMode(anEvent.DataBytesWithTransmitInfo(myFromId, gamePacketNumber, SyncedTimeValue()), mode);
		}
		
		// The list is cleared only after every event in it has been handed to the connection.
		theEvents.Clear();
	}
	
	public void AutoConnectWithNumberOfPlayersOverConnectionTypeWithMode(int numPlayers, SFMultiplayerConnectionType connectionType, SFMultiplayerModeType modeType)
	{
		// An existing connection is ended and all per-session state cleared before new handlers
		// are built.
		if(currentConnection != null)
		{
			SFDebug.LogWarning("Attempt to create new connection when one already existsed");
			_EndConnection();
		}
		
		// Fresh handlers are created for each connection; the event handler keeps references to
		// this controller and to the new player handler.
		playerHandler = new SFMultiplayerControllerPlayerHandler(this);
		eventHandler = new SFMultiplayerControllerEventHandler(this, playerHandler);
		isAutoConnecting = true;
		playerHandler.NumberOfExpectedPlayers = numPlayers;

		IAmServer = (modeType == SFMultiplayerModeType.Server);

		string appNameForServer = "superball3d";
		string humanPrefix = "SuperBall3D";
		
		if(connectionType == SFMultiplayerConnectionType.UnityMasterServer)
		{
			// This branch creates no connection, so currentConnection stays null and the method
			// returns at the check below.
			Debug.LogError("SFMultiplayerUnityMasterServerConnectionController currently disabled, define SF_MULTIPLAYER_ENABLE_RAKNET in smcs.rsp to enable");
		}
		else if(connectionType == SFMultiplayerConnectionType.InternalSimulated)
		{
			currentConnection = new SFMultiplayerSimulatedInternalConnectionController(appNameForServer, humanPrefix);
		}
		else
			SFDebug.Assert(false, "unsupported connection type");

		// The method returns here when no connection was created; the handlers and IAmServer set
		// above remain in place.
		if(currentConnection == null)
			return;

		// For debugging cool latency issues
		currentConnection.Delegate = this;
		// The delegate is set on the inner connection before wrapping, so callbacks still reach
		// this controller. Every later call and send goes through the wrapper, which is configured
		// with fixed latency and unreliable-drop settings.
		SFMultiplayerConnectionManipulatorAdapterController decorator = new SFMultiplayerConnectionManipulatorAdapterController(currentConnection);
		decorator.LatencyMinToAdd = 0.1f;
		decorator.LatencyMaxToAdd = 0.1f;
		decorator.UnreliableDropPercentage = 0.1f;
		currentConnection = decorator;

		// Server mode also logs its own id string. Any mode other than server or client only
		// triggers the assert and leaves the connection unstarted.
		if(modeType == SFMultiplayerModeType.Server)
		{
			currentConnection.BeginConnectionAsServer();
			Log ("Server is " + currentConnection.IdStringForMyself());
		}
		else if(modeType == SFMultiplayerModeType.Client)
			currentConnection.BeginConnectionAsClient();
		else
			SFDebug.Assert(false, "unsupported mode type");
	}
	
	/// <summary>
	/// Ends and detaches the connection, then resets the handlers, the auto-connect flag, the
	/// packet counter and duplicate tracking. IAmServer, SyncedBeginTime and startSyncTime are left
	/// unchanged.
	/// </summary>
	private void _EndConnection()
	{
		if(currentConnection != null)
		{
			currentConnection.EndConnection();
			currentConnection.Delegate = null;
		}
		currentConnection = null;
		eventHandler = null;
		playerHandler = null;
		isAutoConnecting = false;
		gamePacketNumber = 0;
        lastReceivedPacketNumbersByPeerId.Clear();
	}

	public int[] AllPeerIds()
	{
		// This throws a null reference if called before a connection has created the player
		// handler, whereas AverageLatencyForPeerId returns 0 in that case.
		return playerHandler.AllPeerIds();
	}
	
	public string ConnectIdStringForMyself()
	{
		return currentConnection.IdStringForMyself();
	}
	
	public float AverageLatencyForPeerId(int peerId)
	{
		if(playerHandler != null)
			return playerHandler.AverageLatencyForPeerId(peerId);
		return 0;
	}

	public void AddEventForTransmissionWithMode(SFMultiplayerEvent theEvent, SFMultiplayerTransmissionMode mode)
	{
		if(mode == SFMultiplayerTransmissionMode.Reliable)
			AddEventForReliableTransmission(theEvent);
		else
			AddEventForUnreliableTransmission(theEvent);
	}
	
	public void AddEventForReliableTransmission(SFMultiplayerEvent theEvent)
	{
		eventsAwaitingReliableTransmission.Add(theEvent);
	}
	
	public void AddEventForUnreliableTransmission(SFMultiplayerEvent theEvent)
	{
		eventsAwaitingUnreliableTransmission.Add(theEvent);
	}
	
	//###
	public void SendNoValueEventWithIdType(int idType)
	{
		AddEventForReliableTransmission(new SFMultiplayerEvent(idType));
	}
	
	public void SendSingleFloatWithIdTypeAndMode(float value, int idType, SFMultiplayerTransmissionMode mode)
	{
		AddEventForTransmissionWithMode(new SFMultiplayerEventSingleFloat(idType, value), mode);
	}
	
	public void SendSingleIntWithIdTypeAndMode(int value, int idType, SFMultiplayerTransmissionMode mode)
	{
		AddEventForTransmissionWithMode(new SFMultiplayerEventSingleInt(idType, value), mode);
	}
	//######
	
	
	
	
	//########################################################################
	// BEGIN FROM ISFMultiplayerDelegate
	//########################################################################

	public void ConnectionEstablishedWithPeer(string peerIdString)
	{
		Log(currentConnection.IdStringForMyself() + "_ConnectionEstablishedWithPeer: <" + peerIdString + ">");
		// Counts established connections. Only the server acts on this: once the count equals
		// NumberOfExpectedPlayers, it opens the handshake with its WhoIAm, which SendEventWhoIAm
		// sends at most once.
		playerHandler.NumberOfConnectionsEstablished++;
		
		if(IAmServer && playerHandler.NumberOfConnectionsEstablished == playerHandler.NumberOfExpectedPlayers)
		{
			Log ("Sending who I am");
	
			// I won't be notified myself of some of this stuff since I'm really ahead of the game all the way through
			// Send to me info to any clients to get it rolling
			eventHandler.SendEventWhoIAm(currentConnection.IdStringForMyself());
		}
	}

	public void ConnectionLostWithPeer(string peerIdString)
	{
		// Decrements the connection count and reports the peer's IdNum, which is -404 if the id
		// string is not in AllPeers.
		playerHandler.NumberOfConnectionsEstablished--;
		EventDelegate.ConnectionLostWithPeer(playerHandler.IdNumberForIdString(peerIdString));
	}
	
	public void DidReceiveDataFromPeer(byte[] data, string peerIdString)
	{
		// The header fields are read from the raw bytes first: the type, the sender's IdNum and
		// the sender's synced send time.
		int idType = SFMultiplayerEvent.IdTypeForDataBytes(data);
		int fromId = SFMultiplayerEvent.FromIdForDataBytes(data);
		float timestamp = SFMultiplayerEvent.TimeStampForDataBytes(data);
		
		// Example: a local synced time of 5.30 and a timestamp of 5.20 give 0.10. Only positive
		// values from a peer already in AllPeers are recorded.
		float ouyaSystemLatency = SyncedTimeValue() - timestamp;
		
		if(ouyaSystemLatency > 0 && playerHandler != null && playerHandler.PlayerInfoForIdString(peerIdString) != null)
		{
			playerHandler.PlayerInfoForIdString(peerIdString).AddLatencyValue(ouyaSystemLatency);
			// The average is logged only on every 20th frame.
			if(Time.frameCount % 20 == 0)
				SFDebug.LogCounted("Peer " + peerIdString + " has avg latency: " + AverageLatencyForPeerId(playerHandler.IdNumberForIdString(peerIdString)));
		}
		
		SFDebug.Assert(idType != 0, "Zero idType on ReceivedDataFromPeer!");
		
		// Reserved ids skip the duplicate filter and go straight to the event handler, so
		// eventHandler must already exist.
		if(eventHandler.EventIdTypeIsControllerReserved(idType))
		{
			// we don't know what these things mean yet, so save it for the controller to process
			Log("Receieved data of type " + (SFMultiplayerReservedIdType)idType + " from peerId <" + peerIdString + ">");
			eventHandler.ReceivedControllerReservedEventDataWithIdFromPeer(data, idType, peerIdString);
		}
		else
		{
			// check to make sure we haven't received this piece of info yet
			int packetNumber = SFMultiplayerEvent.PacketNumberForDataBytes(data);
		
			Dictionary<int, int> peerDictionary = null;
			if(lastReceivedPacketNumbersByPeerId.ContainsKey(fromId))
				peerDictionary = lastReceivedPacketNumbersByPeerId[fromId];
			else
			{
				peerDictionary = new Dictionary<int, int>();
				lastReceivedPacketNumbersByPeerId[fromId] = peerDictionary;
			}
			
			// Only packet numbers higher than the last accepted one for that sender and idType
			// pass. Example: if packets 7 then 5 of one type arrive from one sender, 7 passes and
			// is recorded, and 5 is dropped. A sender's numbers rise across all types, so gaps
			// within one type are expected.
			if(!peerDictionary.ContainsKey(idType) || packetNumber > peerDictionary[idType])
			{
				// mark it and pass it on
				peerDictionary[idType] = packetNumber;
				// EventDelegate must be set before any non-reserved data arrives.
				EventDelegate.ReceivedEventDataWithTypeFromPeer(data, idType, fromId, timestamp);
			}
		}
	}
	
	public void DidFindAvailableHost(string serverPeerIdString)
	{
		// Connects only while auto-connecting; _EndConnection clears the flag.
		if(isAutoConnecting)
			currentConnection.ConnectToHostWithStringId(serverPeerIdString);
	}
	//########################################################################
	// END FROM ISFMultiplayerDelegate
	//########################################################################
	
	
	
	//########################################################################
	// BEGIN FROM SFMULTIPLAYERCONTROLLER
	//########################################################################
	public void ResetTimeSyncStampWithStartOffset(float startOffset)
	{
		// Example: at realTime 10 with offset 0.05, startSyncTime becomes 9.95, so SyncedTimeValue
		// reads 0.05 at once and 2.05 two seconds later.
		startSyncTime = SFTime.realTime - startOffset;
	}
	
	public float SyncedTimeValue()
	{
		// Returns -1 while startSyncTime is not positive: when it was never set, or when the
		// offset exceeded the current real time.
		if(startSyncTime > 0)
			return SFTime.realTime - startSyncTime;
		else
			return -1;
	}
	
	private void Log(string logString)
	{
		SFDebug.LogOnScreen("SFMulCtrl: " + logString);
	}
	//########################################################################
	// END FROM SFMULTIPLAYERCONTROLLER
	//########################################################################
}
