/// <summary>
/// Multiplayer connection event data
/// </summary>
public class SFMultiplayerEvent
{

	/// <summary>
	/// Builds an outgoing event of the given type. The sender, packet number and time stamp words
	/// stay zero in the bytes until DataBytesWithTransmitInfo stamps them.
	/// </summary>
	public SFMultiplayerEvent(int idTypeIn )
	{
		this.IdType = idTypeIn;
	}

	/// <summary>
	/// PopulateWithData is virtual, so a subclass override runs here before the subclass
	/// constructor body. At that point only the subclass field initializers have run.
	/// </summary>
	public SFMultiplayerEvent( byte[] initialData )
	{
		PopulateWithData( initialData );
	}

	public int IdType { get; private set; }

	/// <summary>
	/// return the message type id for a byte[] literal 
	/// </summary>
	public static int IdTypeForDataBytes( byte[] data )
	{
		// Every message starts with a 16-byte header of four 4-byte words: type at byte 0, sender
		// id at 4, packet number at 8 and a float time stamp at 12. The type can be read here
		// without an object, before choosing which event class to build from the bytes.
		return SFDataConverter.BytesToInt32( data, 0 );
	}

	/// <summary>
	/// return the from id for a byte[] literal 
	/// </summary>
	public static int FromIdForDataBytes( byte[] data )
	{
		return SFDataConverter.BytesToInt32( data, 4 );
	}

	public static void SetFromIdForDataBytes( int fromId, byte[] data )
	{
		SFDataConverter.SetBytesOfArrayToValuesAtStartIndex( data,  SFDataConverter.Int32ToBytes( fromId ), 4 );
	}

	public static int PacketNumberForDataBytes( byte[] data )
	{
		return SFDataConverter.BytesToInt32( data, 8 );
	}

	public static void SetPacketNumberForDataBytes( int packetNum, byte[] data )
	{
		SFDataConverter.SetBytesOfArrayToValuesAtStartIndex( data, SFDataConverter.Int32ToBytes( packetNum ), 8 );
	}

	public static float TimeStampForDataBytes( byte[] data )
	{
		return SFDataConverter.BytesToFloat( data, 12 );
	}

	public static void SetTimeStampForDataBytes( float timeStamp, byte[] data )
	{
		SFDataConverter.SetBytesOfArrayToValuesAtStartIndex( data,  SFDataConverter.FloatToBytes( timeStamp ), 12 );
	}

	/// <summary>
	/// Allocates the header plus the payload and writes only the type word. Example: an 8-byte
	/// payload gives a 24-byte array whose bytes 4 to 15 are zero.
	/// </summary>
	protected byte[] NewDataWithPayloadByteSize( int byteSize )
	{
		//how big is the total array?
		int theTotalSize = byteSize + PayloadStartByteIndex();

		byte[] theData = new byte[ theTotalSize ];

		//set the type
		this._SetDataToIntValueAtIntIndex( theData, this.IdType, 0 );

		return theData;
	}

	protected byte[] NewDataWithPayloadIntSize( int intSize )
	{
		return NewDataWithPayloadByteSize( intSize * 4 );
	}

	protected int PayloadStartIntIndex()
	{
		// Payload word 0 sits after the four header words, at absolute byte 16. Every payload
		// accessor adds this offset, so changing it shifts the layout of every event class.
		return 4;
	}
	
	protected int PayloadStartByteIndex()
	{
		return PayloadStartIntIndex() * 4;
	}
	

	protected int PayloadWordSizeForDataBytes( byte[] data )
	{
		// Counts whole words after the header and drops any tail; a 31-byte message gives 31/4 - 4
		// = 3.
		return data.Length/4 - PayloadStartIntIndex();
	}

	/// <summary>
	/// intIndex counts payload words, so index 0 writes absolute bytes 16 to 19 and index 1 writes
	/// 20 to 23.
	/// </summary>
	protected void SetDataToIntValueAtPayloadIntIndex( byte[] dataIn, int value, int intIndex )
	{
		this._SetDataToIntValueAtIntIndex( dataIn, value, intIndex + PayloadStartIntIndex() );
	}

	protected int IntValueForDataAtPayloadIntIndex( byte[] dataIn, int intIndex )
	{
		return SFDataConverter.BytesToInt32( dataIn, (intIndex + PayloadStartIntIndex())*4 );
	}

	protected void SetDataToFloatValueAtPayloadIntIndex( byte[] dataIn, float value, int intIndex )
	{
		byte[] dataBytes = SFDataConverter.FloatToBytes( value );
		
		SFDataConverter.SetBytesOfArrayToValuesAtStartIndex( dataIn, dataBytes, (intIndex + PayloadStartIntIndex())*4 );
	}

	protected float FloatValueForDataAtPayloadIntIndex( byte[] dataIn, int intIndex )
	{
		return SFDataConverter.BytesToFloat( dataIn, (intIndex + PayloadStartIntIndex())*4 );
	}

	protected void SetDataToStringBytesAtPayloadByteIndex( byte[] dataIn, byte[] stringBytes, int byteIndex )
	{
		this.SetDataToBytesAtPayloadByteIndex( dataIn, stringBytes, byteIndex );
	}

	protected string StringForDataWithByteLengthAtPayloadByteIndex(byte[] dataIn, int byteLength, int byteIndex )
	{
		return SFDataConverter.BytesToUTF8String( dataIn, byteLength, byteIndex + PayloadStartByteIndex() );
	}
	
	protected void SetDataToBytesAtPayloadByteIndex(byte[] payloadData, byte[] incomingData, int byteIndex )
	{
		SFDataConverter.SetBytesOfArrayToValuesAtStartIndex( payloadData, incomingData, byteIndex + PayloadStartByteIndex() );
	}

	protected byte[] BytesForDataWithByteLengthAtPayloadByteIndex( byte[] dataIn, int byteLength, int byteIndex )
	{
		return SFDataConverter.BytesOfArrayWithLengthAndStartIndex( dataIn, byteLength, byteIndex + PayloadStartByteIndex() );
	}

	private void _SetDataToIntValueAtIntIndex( byte[] dataIn, int value, int intIndex )
	{
		// Indexes words from the start of the array, header included, so index 0 is the type word.
		SFDataConverter.SetBytesOfArrayToValuesAtStartIndex( dataIn, SFDataConverter.Int32ToBytes( value ), intIndex * 4 );
	}

	//------------- public methods !


	/// <summary>
	/// Returns the data for sending over the wire.
	/// </summary>
	public virtual byte[] DataBytes()
	{
		// The base event has no payload, so its wire form is the bare 16-byte header.
		return NewDataWithPayloadIntSize( 0 );
	}

	/// <summary>
	/// Returns the data for sending over the wire with transmission info.
	/// </summary>
	public byte[] DataBytesWithTransmitInfo( int fromId, int  packetNumber, float timeStamp )
	{
		// DataBytes is virtual, so this takes the subclass's full layout and overwrites the three
		// header fields in place. That needs at least 16 bytes, which every array from
		// NewDataWithPayloadByteSize has.
		byte[] theDataBytes = this.DataBytes();

		SetFromIdForDataBytes(    fromId,       theDataBytes );
		SetPacketNumberForDataBytes( packetNumber, theDataBytes );
		SetTimeStampForDataBytes(    timeStamp,    theDataBytes );

		return theDataBytes;
	}


	/// <summary>
	/// Populates my content with data,
	/// usually from a received message. 
	/// </summary>
	public virtual void PopulateWithData(  byte[] dataIn )
	{
		// Only the type is kept on the object; sender, packet number and time stamp are read
		// through the static accessors. Overrides call this first, then read their payload words.
		IdType = IdTypeForDataBytes( dataIn );
	}
	
}
