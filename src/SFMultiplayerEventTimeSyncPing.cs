/// <summary>
/// Multiplayer connection event data
/// </summary>
public class SFMultiplayerEventTimeSyncPing : SFMultiplayerEvent
{

	/// <summary>
	/// DataBytes writes type 213 to byte 0; ToId and PingNum start at 0.
	/// </summary>
	public SFMultiplayerEventTimeSyncPing()
		: base( (int)SFMultiplayerReservedIdType.TimeSyncPing )
	{
	}

	public SFMultiplayerEventTimeSyncPing( byte[] initialData  )
		:base( initialData )
	{
	}

	//event properties

	//who we are talking to
	public int ToId { get; set; }
	public int PingNum { get; set; }


	/// <summary>
	/// Returns the event data for sending over the wire.
	/// </summary>
	public override byte[] DataBytes()
	{
		// Two payload words give a 24-byte message, with ToId at absolute byte 16 and PingNum at
		// 20.
		byte[] theData = NewDataWithPayloadIntSize( 2 );
	
		//where we gonna write stuff?
		this.SetDataToIntValueAtPayloadIntIndex( theData, this.ToId, 0 );
		this.SetDataToIntValueAtPayloadIntIndex( theData, this.PingNum, 1 );
		
		//all done!
		return theData;
	}

	/// <summary>
	/// Populates my content with data,
	/// usually from a received message. 
	/// </summary>
	public override void PopulateWithData( byte[] dataIn )
	{
		
		base.PopulateWithData( dataIn );
		//where are we gonna read stuff from?
		this.ToId = this.IntValueForDataAtPayloadIntIndex( dataIn, 0 );
		// Reads the same slots DataBytes wrote. Reordering one side without the other swaps the
		// two values on receipt.
		this.PingNum = this.IntValueForDataAtPayloadIntIndex( dataIn, 1 );
		
	}
}
