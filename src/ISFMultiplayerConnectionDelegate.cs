/// <summary>
/// Connection callbacks keyed by string peer ids: a peer connects, a peer is lost, raw bytes arrive
/// from a peer, and an available host is found.
/// </summary>
public interface ISFMultiplayerConnectionDelegate
{
	void ConnectionEstablishedWithPeer(string peerIdString);
	void ConnectionLostWithPeer(string peerIdString);
	void DidReceiveDataFromPeer(byte[] data, string peerIdString);
	void DidFindAvailableHost(string hostPeerIdString);
}
