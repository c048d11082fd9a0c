/*
 * Abstract base that each network transport implements. It sends raw message bytes to all peers or
 * to one peer with a transmission mode, and takes incoming bytes through ReceivedDataFromPeer.
 * Peers are addressed by string ids rather than the integer sender ids in event headers.
 */
using System;
using UnityEngine;

public abstract class SFMultiplayerConnectionController
{

	public SFMultiplayerConnectionController (string networkIdName, string externalGameName)
	{
	}

	public bool IsConnected { get; set; }

	/// <summary>
	/// Nothing here calls Delegate; its use is left to subclasses.
	/// </summary>
	public ISFMultiplayerConnectionDelegate Delegate { get; set; }

	public abstract void Update();

	public abstract string IdStringForMyself();

	public abstract void SendDataToAllWithMode( byte[] data, SFMultiplayerTransmissionMode mode );
	
	public abstract void SendDataToPeerWithMode( byte[] data, string peerId, SFMultiplayerTransmissionMode mode );
	
	public abstract void ReceivedDataFromPeer( byte[] data, string peerId );

	//it's kind of annoying but we need the connection manager to start the process and not the delegate because
	//we get the references to peers from the conneciton manger and not the delegate beginning things.
	//connecting actually creates the needed lists and populates it with references.
	public abstract void ConnectToHostWithStringId( string peerId );
	public abstract void BeginConnectionAsServer( );
	public abstract void BeginConnectionAsClient( );
	public abstract void EndConnection();
}
