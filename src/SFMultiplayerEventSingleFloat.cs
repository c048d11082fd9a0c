/// <summary>
/// Multiplayer connection event data
/// </summary>
public class SFMultiplayerEventSingleFloat : SFMultiplayerEvent
{
	
	/// <summary>
	/// Value stays 0 until it is set.
	/// </summary>
	public SFMultiplayerEventSingleFloat(int idTypeIn )
		: base( idTypeIn )
	{
		
	}
	
	public SFMultiplayerEventSingleFloat( int idTypeIn, float valueIn )
		: base( idTypeIn )
	{
		this.Value = valueIn;
	}
	
	/// <summary>
	/// The base constructor calls the PopulateWithData override, so Value is filled before this
	/// body runs.
	/// </summary>
	public SFMultiplayerEventSingleFloat( byte[] initialData )
		: base( initialData )
	{
	}
	
	public float Value { get; set; }

	/// <summary>
	/// Returns the data for sending over the wire.
	/// </summary>
	public override byte[] DataBytes()
	{
		// One payload word gives a 20-byte message with the float at absolute byte 16.
		// PopulateWithData reads that same word back, so the two methods must change together.
		byte[] theData = NewDataWithPayloadIntSize( 1 );
		
		//where we gonna write stuff?
		this.SetDataToFloatValueAtPayloadIntIndex( theData, this.Value, 0 );
		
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
		
		this.Value = this.FloatValueForDataAtPayloadIntIndex( dataIn, 0 );
	}
	
}
