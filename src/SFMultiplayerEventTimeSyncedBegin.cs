/// <summary>
/// Multiplayer connection event data
/// </summary>
public class SFMultiplayerEventTimeSyncedBegin : SFMultiplayerEvent
{
	/// <summary>
	/// Uses type 218; all three properties stay zero until they are set.
	/// </summary>
	public SFMultiplayerEventTimeSyncedBegin()
		: base( (int)SFMultiplayerReservedIdType.TimeSyncedBegin )
	{}

	public SFMultiplayerEventTimeSyncedBegin( byte[] initialData )
		: base( initialData )
	{
	}

	//event properties

	//who we are telling
	public int ToId { get; set; }
	//when we started the app
	public float StartClockOffset { get; set; }
	//the time we will begin, in time from the host's start time.
	public float BeginTime { get; set; }
	
	
	/// <summary>
	/// Returns the data for sending over the wire.
	/// </summary>
	public override byte[] DataBytes()
	{
		// Three payload words give 28 bytes: ToId as an int at absolute byte 16, StartClockOffset
		// as a float at 20 and BeginTime as a float at 24.
		byte[] theData = NewDataWithPayloadIntSize( 3 );

		//where we gonna write stuff?
		this.SetDataToIntValueAtPayloadIntIndex( theData, this.ToId, 0 );
		this.SetDataToFloatValueAtPayloadIntIndex( theData, this.StartClockOffset, 1 );
		this.SetDataToFloatValueAtPayloadIntIndex( theData, this.BeginTime, 2 );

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
		// Slots 1 and 2 hold float bit patterns, so they must be read as floats. Reading them as
		// ints would return the raw bits, not the value.
		this.StartClockOffset = this.FloatValueForDataAtPayloadIntIndex( dataIn, 1 );
		this.BeginTime = this.FloatValueForDataAtPayloadIntIndex( dataIn, 2 );

	}
}
