/*
 * Sits between game code and another connection controller to simulate a poor network. It takes
 * over the wrapped connection's delegate slot, so both outgoing broadcasts and incoming data pass
 * through here. Each packet is queued with a random delay, and an unreliable broadcast may be
 * dropped before it is queued. Update counts the delays down in real time, sends or delivers each
 * packet whose delay has run out, then updates the wrapped connection. Connection setup, teardown
 * and connection events are forwarded straight through without delay.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One queued packet. fromPeerId stays null for outgoing sends and is set for incoming data, and
/// Update uses that to choose the direction.
/// </summary>
class SFDelayedPacketInfo
{
    public float timeLeft { get; set; }
    public byte[] bytes { get; set; }
    public string fromPeerId { get; set; }
    public SFMultiplayerTransmissionMode mode { get; set; }

    public bool delayedOnSend { get { return fromPeerId == null; } }
}


public class SFMultiplayerConnectionManipulatorAdapterController : SFMultiplayerConnectionController, ISFMultiplayerConnectionDelegate
{
    SFMultiplayerConnectionController adaptedConnection;
    ISFMultiplayerConnectionDelegate adaptedDelegate;

    public float LatencyMinToAdd { get; set; }
    public float LatencyMaxToAdd { get; set; }
    public float UnreliableDropPercentage { get; set; }
    
    List<SFDelayedPacketInfo> delayedArray = new List<SFDelayedPacketInfo>();

    public SFMultiplayerConnectionManipulatorAdapterController(SFMultiplayerConnectionController connectionToAdapt) : base("networkIdName", "externalGameName")
    {
        adaptedConnection = connectionToAdapt;
        // The original delegate must be read before it is replaced below; swapping these two steps
        // would make the adapter forward events to itself.
        adaptedDelegate = connectionToAdapt.Delegate;

        adaptedConnection.Delegate = this;
    }

    public override void Update()
    {
        // Expired entries are collected and removed after the loop, because removing from
        // delayedArray while enumerating it would throw.
        List<SFDelayedPacketInfo> removeArray = new List<SFDelayedPacketInfo>();

        foreach (SFDelayedPacketInfo info in delayedArray)
        {
            info.timeLeft -= SFTime.realDeltaTime;

            if (info.timeLeft <= 0)
            {
                if (info.delayedOnSend)
                {
                    adaptedConnection.SendDataToAllWithMode(info.bytes, info.mode);
                } else  {
                    adaptedDelegate.DidReceiveDataFromPeer(info.bytes, info.fromPeerId);
                }

                removeArray.Add(info);
            }
        }

        foreach (SFDelayedPacketInfo info in removeArray)
        {
            delayedArray.Remove(info);
        }

        adaptedConnection.Update();
    }

    public override string IdStringForMyself()
    {
        return adaptedConnection.IdStringForMyself();
    }

    public override void SendDataToAllWithMode(byte[] data, SFMultiplayerTransmissionMode mode)
    {
        // Only unreliable broadcasts can be dropped; reliable ones are always queued.
        if (mode == SFMultiplayerTransmissionMode.Unreliable && SFMath.Random0to1() < UnreliableDropPercentage)
        {
            return;
        }

        SFDelayedPacketInfo info = new SFDelayedPacketInfo();
        info.bytes = data;
        info.mode = mode;
        // Half the random latency is applied on each leg. For example, if RandomWithinRange
        // returns 0.2, this packet waits 0.1 of real time before the wrapped connection sends it.
        info.timeLeft = SFMath.RandomWithinRange(LatencyMinToAdd, LatencyMaxToAdd) / 2;
        delayedArray.Add(info);
    }

    public override void SendDataToPeerWithMode(byte[] data, string peerId, SFMultiplayerTransmissionMode mode)
    {
        SFDebug.Assert(false, "nope");
    }

    public override void ReceivedDataFromPeer(byte[] data, string peerId)
    {
        adaptedConnection.ReceivedDataFromPeer(data, peerId);
    }

    public override void ConnectToHostWithStringId(string peerId)
    {
        adaptedConnection.ConnectToHostWithStringId(peerId);
    }

    public override void BeginConnectionAsServer()
    {
        adaptedConnection.BeginConnectionAsServer();
    }

    public override void BeginConnectionAsClient()
    {
        adaptedConnection.BeginConnectionAsClient();
    }

    public override void EndConnection()
    {
        adaptedConnection.EndConnection();
    }

    #region connection delegate
    public void ConnectionEstablishedWithPeer(string peerIdString)
    {
        adaptedDelegate.ConnectionEstablishedWithPeer(peerIdString);
    }

    public void ConnectionLostWithPeer(string peerIdString)
    {
        adaptedDelegate.ConnectionLostWithPeer(peerIdString);
    }

    /// <summary>
    /// Incoming data is never dropped, only delayed; Update later hands it to the original delegate
    /// with the sender's id.
    /// </summary>
    public void DidReceiveDataFromPeer(byte[] data, string peerIdString)
    {
        SFDelayedPacketInfo info = new SFDelayedPacketInfo();
        info.bytes = data;
        info.fromPeerId = peerIdString;
        info.timeLeft = SFMath.RandomWithinRange(LatencyMinToAdd, LatencyMaxToAdd) / 2;
        delayedArray.Add(info);
    }

    public void DidFindAvailableHost(string hostPeerIdString)
    {
        adaptedDelegate.DidFindAvailableHost(hostPeerIdString);
    }
    #endregion
}
