/// <summary>
/// Multiplayer connection event data
/// </summary>
public class SFMultiplayerEventSingleInt : SFMultiplayerEvent
{

	public SFMultiplayerEventSingleInt(int idTypeIn )
	: base( idTypeIn )
	{
		
	}

	public SFMultiplayerEventSingleInt(int idTypeIn, int valueIn )
		: base( idTypeIn )
	{
				this.Value = valueIn;
	}

	/// <summary>
	/// The base constructor calls the PopulateWithData override, so Value is already read when this
	/// body runs.
	/// </summary>
	public SFMultiplayerEventSingleInt( byte[] initialData )
		: base( initialData )
	{
	}

	public int Value { get; set; }

	/// <summary>
	/// Returns the data for sending over the wire.
	/// </summary>
	public override byte[] DataBytes()
	{
		// One payload word gives 20 bytes: the header and then the int at absolute byte 16, the
		// word PopulateWithData reads back.
		byte[] theData = NewDataWithPayloadIntSize( 1 );

		//where we gonna write stuff?
		this.SetDataToIntValueAtPayloadIntIndex( theData, this.Value, 0 );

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

		// A message shorter than 20 bytes makes BitConverter throw here.
		this.Value = this.IntValueForDataAtPayloadIntIndex( dataIn, 0 );
	}

}
