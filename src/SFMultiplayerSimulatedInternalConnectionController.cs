/*
 * Simulates a network inside one process. Every instance registers in a static list shared by all
 * instances and gets an id such as "sim1" or "sim2". A broadcast calls ReceivedDataFromPeer on
 * each other registered instance at once, and that hands the data to the receiver's Delegate.
 * BeginConnectionAsClient looks up the first registered server-mode instance and reports it as an
 * available host. Delegate must be set before sending, connecting or beginning as a client, since
 * those paths call into it.
 */
using UnityEngine;
using System.Collections.Generic;


public class SFMultiplayerSimulatedInternalConnectionController : SFMultiplayerConnectionController
{
  
    private static List<SFMultiplayerSimulatedInternalConnectionController> _otherInternalConnections = new List<SFMultiplayerSimulatedInternalConnectionController>();

    /// <summary>
    /// Never reset, so each instance created during a run gets a distinct id.
    /// </summary>
    private static int simInstaniations = 0;
    
    public SFMultiplayerSimulatedInternalConnectionController(string networkIdName, string externalGameName) : base(networkIdName, externalGameName)
    {
        simInstaniations++;
        PeerIdString = "sim" + simInstaniations;
    
        // Registered on construction, so an instance receives broadcasts even before it begins as
        // server or client.
        _otherInternalConnections.Add(this);
    }

    public string PeerIdString { get; private set; }
    public SFMultiplayerModeType Mode { get; private set; }
    
    /// <summary>
    /// Returns the first registered instance in server mode, or null if none is registered.
    /// </summary>
    public SFMultiplayerSimulatedInternalConnectionController PeerConnectionForServer()
    {
        foreach (SFMultiplayerSimulatedInternalConnectionController conn in _otherInternalConnections)
        {
            if (conn.Mode == SFMultiplayerModeType.Server)
            {
                return conn;
            }
        }
        
        return null;
    }
    
    public SFMultiplayerSimulatedInternalConnectionController PeerConnectionForPeerId(string peerId)
    {
        foreach (SFMultiplayerSimulatedInternalConnectionController conn in _otherInternalConnections)
        {
            if (conn.PeerIdString == peerId)
            {
                return conn;
            }
        }
        
        return null;
    }

    public override void Update()
    {
    }
    
    public override string IdStringForMyself()
    {
        return PeerIdString;
    }
    
    /// <summary>
    /// The mode is ignored: every other registered instance receives the data synchronously, in
    /// registration order, and the sender is skipped.
    /// </summary>
    public override void SendDataToAllWithMode(byte[] data, SFMultiplayerTransmissionMode mode)
    {
        foreach (SFMultiplayerSimulatedInternalConnectionController conn in _otherInternalConnections)
        {
            if (conn != this)
            {
                conn.ReceivedDataFromPeer(data, PeerIdString);
            }
        }
    }
    
    public override void SendDataToPeerWithMode(byte[] data, string peerId, SFMultiplayerTransmissionMode mode)
    {
        SFDebug.Assert(false, "nut uh");
    }
    
    public override void ReceivedDataFromPeer(byte[] data, string peerId)
    {
        Delegate.DidReceiveDataFromPeer(data, peerId);
    }

    public override void ConnectToHostWithStringId(string peerId)
    {
        // Notifies the host's delegate first, then this side's. An unknown peerId yields null here
        // and the call throws.
        PeerConnectionForPeerId(peerId).Delegate.ConnectionEstablishedWithPeer(PeerIdString);
        Delegate.ConnectionEstablishedWithPeer(peerId);
    }

    public override void BeginConnectionAsServer()
    {
        Mode = SFMultiplayerModeType.Server;
        // The constructor already registered this instance; the check stops it being added twice
        // after an EndConnection, which would deliver each broadcast to it twice.
        if (!_otherInternalConnections.Contains(this))
        {
            _otherInternalConnections.Add(this);
        }
    }
    
    public override void BeginConnectionAsClient()
    {
        Mode = SFMultiplayerModeType.Client;
        if (!_otherInternalConnections.Contains(this))
        {
            _otherInternalConnections.Add(this);
        }
        // A server-mode instance must already be registered, otherwise otherPeer is null and the
        // next line throws.
        SFMultiplayerSimulatedInternalConnectionController otherPeer = PeerConnectionForServer();
        Delegate.DidFindAvailableHost(otherPeer.PeerIdString);
    }

    public override void EndConnection()
    {
        // Once removed, this instance gets no broadcasts and cannot be found as a server until it
        // begins again.
        _otherInternalConnections.Remove(this);
    }
}
