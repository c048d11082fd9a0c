/*
 * Smooths rotations by storing each as four numbers (axis x, y, z and a signed angle) in the base
 * class's timed history, then rebuilding a rotation from the averaged values.
 */
using UnityEngine;

public class SFTimeBasedQuaterionSmoother : SFTimeBasedArrayValuesSmoother
{
	public SFTimeBasedQuaterionSmoother( float timeDuration ) : base( timeDuration ) {}
	public SFTimeBasedQuaterionSmoother() : base() {}

	public void AddNewValueWithTimeStamp( Quaternion rotationIn, float timeStamp )
	{
		float[] values = new float[4];
		
		Vector3 axis = Vector3.zero;
		float angle = 0;
		rotationIn.ToAngleAxis( out angle, out axis );
		// ToAngleAxis reports 0..360, so angles past 180 fold to negatives, e.g. 350 becomes -10
		// and averages alongside small turns.
		if( angle > 180f )
		{
			angle -= 360f;
		}
		
		for( int i = 0; i < 4; i++ )
		{
			if( i < 3 )
			{
				values[ i ] = axis[ i ];
			}
			else
			{
				values[ i ] = angle;
			}
		}
		
		AddNewValuesWithTimeStamp( timeStamp, values );
	}
	
	public Quaternion DurationAverageValue()
	{
		float[] averageValues = DurationAverageValueArray();
		
		return Quaternion.AngleAxis( averageValues[ 3 ], new Vector3( averageValues[ 0 ], averageValues[ 1 ], averageValues[ 2 ] ) );
	}
}
