/// <summary>
/// Multiplayer connection event data
/// </summary>
public class SFMultiplayerEventWhoIAm : SFMultiplayerEvent
{
	
	/// <summary>
	/// PlayerInfo starts fresh with a null IdString. It must be set before DataBytes, because
	/// encoding a null string throws.
	/// </summary>
	public SFMultiplayerEventWhoIAm()
		: base( (int)SFMultiplayerReservedIdType.WhoIAm )
	{
		this.PlayerInfo = new SFPeerPlayerInfo();
	}
	
	public SFMultiplayerEventWhoIAm( SFPeerPlayerInfo playerInfoIn )
		: base( (int)SFMultiplayerReservedIdType.WhoIAm )
	{
		SFDebug.Assert(  playerInfoIn != null, "can't be null" );
		this.PlayerInfo = playerInfoIn;
	}
	
	public SFMultiplayerEventWhoIAm( byte[] initialData )
		: base( initialData )
	{
	}
	
	public SFPeerPlayerInfo PlayerInfo { get; set; }
	
	
	/// <summary>
	/// Returns the data for sending over the wire.
	/// </summary>
	public override byte[] DataBytes()
	{
		const int intByteSize = 4;
		byte[] thePlayerIdBytes = SFDataConverter.UTF8StringToBytes( PlayerInfo.IdString );
		int thePlayerIdByteCount = thePlayerIdBytes.Length;
		
		// Payload layout: word 0 is IdNum, word 1 is IsServer as 1 or 0, word 2 is the UTF-8 byte
		// count, and the string bytes start at payload byte 12. For IdString "abc" the message is
		// 16 + 12 + 3 = 31 bytes, which is not a multiple of four.
		int relativeBytesStartIndex = 3*intByteSize;
		
		byte[] theData = NewDataWithPayloadByteSize( relativeBytesStartIndex + thePlayerIdBytes.Length );
		
		this.SetDataToIntValueAtPayloadIntIndex( theData, PlayerInfo.IdNum, 0 );
		this.SetDataToIntValueAtPayloadIntIndex( theData, PlayerInfo.IsServer ? 1 : 0, 1 );
		this.SetDataToIntValueAtPayloadIntIndex( theData, thePlayerIdByteCount, 2 );
		
		//now add the user id, which is now only needed for debugging.
		this.SetDataToStringBytesAtPayloadByteIndex( theData, thePlayerIdBytes, relativeBytesStartIndex );
		
		return theData;
	}
	
	
	/// <summary>
	/// Populates my content with data,
	/// usually from a received message. 
	/// </summary>
	public override void PopulateWithData( byte[] dataIn )
	{
		base.PopulateWithData( dataIn );
		
		// The byte[] constructor reaches this through the base constructor before any PlayerInfo
		// is assigned, so it has to be created here.
		if( this.PlayerInfo == null )
		{
			this.PlayerInfo = new SFPeerPlayerInfo();
		}
		
		const int intByteSize = 4;
		int relativeBytesStartIndex = 3*intByteSize;
		
		this.PlayerInfo.IdNum = IntValueForDataAtPayloadIntIndex( dataIn, 0 );
		// Any stored value other than 1 reads as false.
		this.PlayerInfo.IsServer = (IntValueForDataAtPayloadIntIndex( dataIn, 1 ) == 1);
		int thePlayerIdByteCount = IntValueForDataAtPayloadIntIndex( dataIn, 2 );
		
		// The stored byte count, not the array length, bounds the string, so trailing bytes are
		// ignored. A count that reaches past the array makes the UTF-8 decode throw.
		this.PlayerInfo.IdString = StringForDataWithByteLengthAtPayloadByteIndex( dataIn, thePlayerIdByteCount, relativeBytesStartIndex );
	}
	
}
