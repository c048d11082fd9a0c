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
	private int latencySampleCount = 0;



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
		if( latencySampleCount < kLatencyValuesToAvg )
			latencySampleCount++;

	}

	public float AverageLatency()
	{
		float sum = 0;
		for( int index = 0; index < latencyValues.Length; index++ )
		{
			sum += latencyValues[index];
		}

		// Divides by the number of samples written so far (at most 20); unwritten slots hold zero.
		if( latencySampleCount == 0 )
			return 0;
		return sum / latencySampleCount;
	}
}
