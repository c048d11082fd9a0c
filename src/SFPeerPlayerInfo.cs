/// <summary>
/// Represents player info
/// </summary>
public class SFPeerPlayerInfo
{
	
	public SFPeerPlayerInfo()
	{

	}
	
	/// <summary>
	/// Ring buffer of the last 20 latency samples; the 21st sample overwrites slot 0.
	/// </summary>
	private const int kLatencyValuesToAvg = 20;
	private float[] latencyValues = new float[kLatencyValuesToAvg];
	private int currentLatencyIndex = 0;



	public int IdNum {get;set;}
	public string IdString {get;set;}
	public bool IsServer {get;set;}
	public bool ReadyToBegin {get;set;}

	public void AddLatencyValue( float latestLatency )
	{
		//add the value
		latencyValues[currentLatencyIndex] = latestLatency;

		//increment the counter and perhaps loop back
		currentLatencyIndex = (currentLatencyIndex + 1) % kLatencyValuesToAvg;

	}

	public float AverageLatency()
	{
		float sum = 0;
		for( int index = 0; index < latencyValues.Length; index++ )
		{
			sum += latencyValues[index];
		}

		// Always divides by 20, so slots not yet written count as zero: five samples of 100 give
		// 500 / 20 = 25.
		return sum / latencyValues.Length;
	}
}
