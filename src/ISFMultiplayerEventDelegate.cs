/// <summary>
/// Multiplayer callbacks keyed by integer peer ids; received data also carries an integer type id
/// and the float time stamp at which it was sent.
/// </summary>
public interface ISFMultiplayerEventDelegate
{
	void ConnectionEstablishedWithPeer(int peerId);
	void ConnectionLostWithPeer(int peerId);
	void AllPlayersConnectedAndReady();
	void ReceivedEventDataWithTypeFromPeer(byte[] data, int idType, int peerId, float sentTimeStamp);
}
