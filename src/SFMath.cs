/*
 * Static numeric helpers for a Unity game: random values from UnityEngine.Random, a separate
 * repeatable generator driven by a seed and a counter, shuffles, interpolation and easing, bit
 * masks, pulse and oscillation curves, angles and segment progress. The repeatable generator keeps
 * a default seed and counter in two static fields. PseudoRandomResetWithSeed sets those fields,
 * and PseudoRandomInt advances the counter whenever it gets a zero seed or count, so call order
 * decides the defaults' output. Easing is delegated to SFAnimatedValue, and axis indexes to
 * SBTypes.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

#pragma warning disable CS0219 // The variable `i' is assigned but its value is never used
#pragma warning disable CS0162 // Unreachable code detected
public static class SFMath {
	/// <summary>
	/// Created on the first ShuffleArray call, which is its only user; seeding UnityEngine.Random
	/// through SetRandomSeed does not affect it.
	/// </summary>
	private static System.Random _random;

	/// <summary>
	/// Default seed and counter used by PseudoRandomInt when either argument is zero. The counter
	/// is incremented before use, so the first default call after a reset uses count 2.
	/// </summary>
	private static uint _pseudoRandomBaseSeed = 987654321;
	private static uint _pseudoRandomBaseCount = 1;
#region random stuff
	public static void SetRandomSeed( int seed )
	{
		// Seeds Unity's global generator, which every non-pseudo random helper here reads except
		// ShuffleArray.
		UnityEngine.Random.InitState( seed );
	}
	
	public static bool RandomBool()
	{
		// The comparison is strictly greater, so an exact 0.5 gives false.
		return ( UnityEngine.Random.value > 0.5f );
	}
	
	public static int Random1OrNeg1()
	{
		return RandomBool() ? 1 : -1;
	}
	
	public static int RandomPositiveInt()
	{
		// Unity's integer Range excludes its max, so results run from 0 to Int32.MaxValue - 1.
		return UnityEngine.Random.Range( 0, Int32.MaxValue );
	}
	
	public static float Random0to1()
	{
		return UnityEngine.Random.value;
	}
	
	public static float RandomNeg1to1()
	{
		return RandomWithinRange( -1, 1 );
	}

	public static float RandomNegToPos( float baseValue )
	{
		return RandomWithinRange( -baseValue, baseValue );
	}
	
	public static float RandomWithinRange( float min, float max )
	{
		// Scales a 0..1 sample into the span; if max is below min the result still lies between
		// the two.
		return ( min + Random0to1() * ( max - min ) );
	}
	
	public static int RandomIntWithinRangeInclusive( int min, int max )
	{
		return UnityEngine.Random.Range( min, max + 1 ); // unity doesn't include max
	}
	
	public static int RandomIndexForArrayOfLength( int length )
	{
		// Modulo maps the positive int onto 0..length-1; a length of 0 throws
		// DivideByZeroException.
		return ( RandomPositiveInt() % length );
	}
	
	public static float RandomFromValueWithDeviation( float value, float deviation )
	{
		float minVal = value - deviation;
		float maxVal = value + deviation;
		
		return RandomWithinRange( minVal, maxVal );
	}
	
	public static float RandomFromValueWithPercentageDeviation( float value, float percentage )
	{
		// The deviation is a fraction of value, e.g. value 10 and percentage 0.2 give a result
		// between 8 and 12.
		float deviation = percentage * value;
		
		return RandomFromValueWithDeviation( value, deviation );
	}
	
	public static Vector2 RandomPointWithinEllipse( Vector2 v )
	{
		// insideUnitCircle samples the unit disc, and scaling each axis by v stretches it into an
		// axis-aligned ellipse with half-widths v.x and v.y.
		Vector2 p = UnityEngine.Random.insideUnitCircle;
		p.x *= v.x;
		p.y *= v.y;
		return p;
	}
	
	public static float RandomEulerAngle()
	{
		return RandomWithinRange( 0, 360 );
	}

	public static void PseudoRandomResetWithSeed( uint newSeed )
	{
		// Resetting the counter to 1 makes the following default-argument calls repeat the same
		// sequence for the same seed.
		_pseudoRandomBaseSeed = newSeed;
		_pseudoRandomBaseCount = 1;
	}
	
	// Fast Rand with a period of CS_RAND_MAX (0xFFFFFFFF)
	// semi-random if counter and seed are changed
	// much faster than UnityEngine.Random due to using simple addition and shift
	public static uint PseudoRandomInt( uint seedVal = 0, uint countVal = 0 )
	{
		// zero doesn't work so set to these arbitrary values
		if( seedVal == 0 || countVal == 0 )
		{
			// If either argument is zero, both come from the shared state, so a nonzero partner is
			// discarded, and each such call advances the shared counter.
			seedVal = _pseudoRandomBaseSeed;
			countVal = _pseudoRandomBaseCount = _pseudoRandomBaseCount + 1;
		}

		uint m_w = seedVal;
		uint m_z = countVal;
		// Each state keeps its low 16 bits times a constant and adds its own high 16 bits, with
		// uint arithmetic wrapping silently.
		m_z = 36969 * ( m_z & 65535 ) + ( m_z >> 16 );
		m_w = 18000 * ( m_w & 65535 ) + ( m_w >> 16 );

		// No state is kept between calls with nonzero arguments, so the same pair always gives the
		// same value. Example: seed 1 and count 1 give m_z 36969 and m_w 18000, so the result is
		// 36969 * 65536 + 18000 = 2422818384.
		return ( m_z << 16 ) + m_w;
	}

	public static uint PseudoRandomCountIncrement( uint incrementVal )
	{
		// Maps a count to a widely spaced count, e.g. 0 gives 8263 and 1 gives 16526; uint
		// multiplication wraps for large inputs.
		return ( incrementVal + 1 ) * 8263;
	}
	
	// 0 to 1
	public static float PseudoRandom0to1( uint seedVal = 0, uint countVal = 0 )
	{
		// Dividing by the uint maximum as a float maps into 0..1. That divisor rounds to
		// 4294967296, and results near the top can also round up to it, giving exactly 1.
		return PseudoRandomInt(seedVal, countVal ) / (float)0xFFFFFFFF;
	}
	
	// 0 to 1
	public static float PseudoRandom0to1( int seedVal = 0, int countVal = 0 )
	{
		// The cast turns negative ints into large uints, so -1 acts as a nonzero seed rather than
		// selecting the defaults.
		return PseudoRandomInt( (uint)seedVal, (uint)countVal ) / (float)0xFFFFFFFF;
	}
	
	public static float PseudoRandomWithinRange( float min, float max, uint seedVal = 0, uint countVal = 0 )
	{
		return ( min + PseudoRandom0to1( seedVal, countVal ) * ( max - min ) );
	}
	
	public static Vector2 PseudoRandomOnUnitCircle( uint seedVal = 0, uint countVal = 0, uint countVal2 = 0 )
	{
		// Both components share the seed and differ only by count. With zero counts, each
		// component takes a fresh shared counter value, x first. Normalizing the square sample
		// gives a direction, and a zero sample gives the zero vector.
		Vector2 val = new Vector2( PseudoRandomWithinRange( -1, 1, seedVal, countVal ), PseudoRandomWithinRange( -1, 1, seedVal, countVal2 ) );
		return val.normalized;
	}
	
	public static Quaternion PseudoRandomRotation( int seedVal = 0, int countVal = 0 )
	{
		return PseudoRandomRotation( (uint)seedVal, (uint)countVal );
	}
	
	public static Quaternion PseudoRandomRotation( uint seedVal = 0, uint countVal = 0 )
	{
		Quaternion val;
		
		// The three angles use countVal, then PseudoRandomCountIncrement(countVal + 1) and
		// PseudoRandomCountIncrement(countVal + 2). With a nonzero seed and countVal 0, the counts
		// are 0, 16526 and 24789, so only the first angle falls back to the shared state. A zero
		// seed sends all three to the shared state.
		val = Quaternion.Euler(
			PseudoRandomWithinRange( 0, 360, seedVal, countVal ),
			PseudoRandomWithinRange( 0, 360, seedVal, PseudoRandomCountIncrement( countVal + 1 ) ),
			PseudoRandomWithinRange( 0, 360, seedVal, PseudoRandomCountIncrement( countVal + 2 ) ) );

		return val;
	}

	/// <summary>
	/// Fisher-Yates shuffle: each position i swaps with a random index from i to the end.
	/// NextDouble stays below 1, so j never passes numItems - 1.
	/// </summary>
	public static void ShuffleArray<T>( T[] array )
	{
		if( _random == null )
		{
			_random = new System.Random();
		}
        int numItems = array.Length;
		for( int i = 0; i < numItems; i++ )
		{
            int j = (int)(i + ( _random.NextDouble() * ( numItems - i ) ) );
            T tempSwapItem = array[ j ];
            array[ j ] = array[ i ];
            array[ i ] = tempSwapItem;
		}
	}
	
	/// <summary>
	/// Same walk as ShuffleArray, but step i draws with the given seed and count i+1. For a nonzero
	/// seed, one seed and length therefore always give the same permutation and leave the shared
	/// counter alone. A zero seed falls back to the shared state.
	/// </summary>
	public static void PseudoRandomShuffleWithSeed<T>( T[] array, int seed )
	{
        int numItems = array.Length;
		
		for( int i = 0; i < numItems; i++ )
		{			
            // Mathf.Min catches a draw of exactly 1.0, which would otherwise index one past the
            // end.
            int j = Mathf.Min( (int)(i + ( PseudoRandom0to1( (uint)seed, (uint)(i+1) ) * ( numItems - i ) ) ), numItems - 1 );
            T tempSwapItem = array[ j ];
            array[ j ] = array[ i ];
            array[ i ] = tempSwapItem;
		}
	}
	
	/// <summary>
	/// Identical steps to the array overload, so a seed reorders a list and an array of equal
	/// length the same way.
	/// </summary>
	public static void PseudoRandomShuffleWithSeed<T>( List<T> list, int seed )
	{
        int numItems = list.Count;
		
		for( int i = 0; i < numItems; i++ )
		{			
            int j = Mathf.Min( (int)(i + ( PseudoRandom0to1( (uint)seed, (uint)(i+1) ) * ( numItems - i ) ) ), numItems - 1 );
            T tempSwapItem = list[ j ];
            list[ j ] = list[ i ];
            list[ i ] = tempSwapItem;
		}
	}
	
#endregion
	
#region non-random math
	
	public static int Positive1IfTrue( bool boolVal )
	{
		// False yields -1 rather than 0.
		return ( boolVal ? 1 : -1 );
	}
	
	public static Vector3 LerpUnbound( Vector3 start, Vector3 end, float percentage )
	{
		// Unlike Vector3.Lerp, percentage is not clamped, so 1.5 lands half a span past end.
		return ( ( percentage * end ) + ( ( 1.0f - percentage ) * start ) );
	}
	
	public static float LerpUnbound( float start, float end, float percentage )
	{
		return ( ( percentage * end ) + ( ( 1.0f - percentage ) * start ) );
	}
	
	public static bool ValueIsInBetweenStartAndEnd( float val, float start, float end, bool inclusive = false )
	{
		// Assumes start <= end; with start above end, no val passes either test.
		return inclusive ? ( val >= start && val <= end ) : ( val > start && val < end );
	}
	
	// positive and negative from zero. accepts negative percent values.
	
	public static float LerpWithinRange( float middleValue, float variance, float percentage, bool clamped = true ) // 0 to 1
	{
		// Mathf.Lerp clamps percentage to 0..1, and 0.5 returns middleValue. E.g. middle 10,
		// variance 2 and percentage 0.25 give Lerp(8, 12, 0.25) = 9.
		return clamped ? Mathf.Lerp( middleValue - variance, middleValue + variance, percentage ) : LerpUnbound( middleValue - variance, middleValue + variance, percentage );
	}
	
	public static float DoubleSidedLerp( float startValue, float middleValue, float endValue, float percentage )
	{
		// Below 0.5, the doubled percentage runs from start to middle; from 0.5 on, it runs from
		// middle to end. E.g. 0.75 gives the midpoint of middle and end.
		return ( percentage < 0.5f ) ?
			Mathf.Lerp( startValue, middleValue, percentage * 2.0f ) :
			Mathf.Lerp( middleValue, endValue, ( percentage - 0.5f ) * 2.0f );
	}
	
	public static float WrapAroundPercentageLerp( float start, float end, float percentage ) // they're percents converted to angles
	{
		// Working in degrees lets LerpAngle take the short way across the wrap. E.g. start 0.9,
		// end 0.1 and percentage 0.5 go from 324 toward 36 through 360, returning 1.0 rather than
		// 0.5, so results can fall outside 0..1.
		float ret = Mathf.LerpAngle( start * 360, end * 360, percentage );
		ret /= 360;
		return ret;
	}
	
	public static float LerpFromValueWithDeviation( float middleValue, float deviation, float percentage )
	{
		return Mathf.Lerp( middleValue - deviation, middleValue + deviation, percentage );
	}

	public static Vector3 Vector3ValuesDividedByVector3( Vector3 vec1, Vector3 vec2 )
	{
		// A zero component in vec2 follows float rules, giving infinity or NaN instead of
		// throwing.
		return new Vector3( vec1.x / vec2.x, vec1.y / vec2.y, vec1.z / vec2.z );
	}

	public static Vector3 Vector3ValuesMultipliedByVector3( Vector3 vec1, Vector3 vec2 )
	{
		return new Vector3( vec1.x * vec2.x, vec1.y * vec2.y, vec1.z * vec2.z );
	}
	
	public static Vector3 Vector3ValuesMultipliedByVector3( Vector3 vec1, float vec2x, float vec2y, float vec2z )
	{
		return new Vector3( vec1.x * vec2x, vec1.y * vec2y, vec1.z * vec2z );
	}
	
	public static float Pow( this float val, int exp ) // I can't believe I have to do this // this is awful
	{
		// Multiplies |exp| times, and a negative exp returns the reciprocal, e.g. 2.Pow(-3) = 1/8.
		// An exp of 0 returns 1, even for val 0.
		float retVal = 1.0f;
		for( int i = 0; i < Mathf.Abs( exp ); i++ )
		{
			retVal *= val;
		}
		return exp < 0 ? 1.0f / retVal : retVal;
	}

	public static float ValueWithMaxChange( float currentValue, float targetValue, float maxChange )
	{
		// Moves current toward target by at most maxChange. E.g. current 0 and maxChange 2 give 2
		// for target 5, while target 1.5 is returned as is because its distance is under 2.
		float deltaVal = targetValue - currentValue;
		if( Mathf.Abs( deltaVal ) < maxChange )
		{
			return targetValue;
		}
		else
		{
			if( deltaVal > 0 )
			{
				return currentValue + maxChange;
			}
			else
			{
				return currentValue - maxChange;
			}
		}
	}
	
	public static float ValueWithIncreaseOrDecreaseDelta( float currentValue, float increaseDelta, float decreaseDeltaPositive, bool useIncreaseDelta, bool clamped0to1 = false )
	{
		float retValue;
		if( useIncreaseDelta )
		{
			retValue = currentValue + increaseDelta;
		}
		else
		{
			retValue = currentValue - decreaseDeltaPositive;
		}
		// Clamping comes after the step, so it also pulls an out-of-range currentValue back into
		// 0..1.
		return clamped0to1 ?  Mathf.Clamp01( retValue ) : retValue;
	}
	
	public static bool ValueIsEqualToValueWithinPercentage( float valueA, float valueB, float withinPercentageValueA ) // this is bad, whatever
	{
		// The tolerance scales with valueA's magnitude and both bounds are strict. E.g. A 100, B
		// 95 and 0.1 give a range of 10, and 85 < 100 < 105 is true. A tolerance of 0 never
		// matches, even for equal values.
		float rangeVal = Mathf.Abs( valueA * withinPercentageValueA );
		return valueA < ( valueB + rangeVal ) && valueA > ( valueB - rangeVal );
	}
	
	public static bool ValuesAreCloseToEqual( this float valueA, float valueB )
	{
		// A fixed absolute tolerance of 0.001 with inclusive bounds, whatever the values' size.
		float percentageAllowance = 0.001f;
		return ( valueA <= ( valueB + percentageAllowance ) && valueA >= ( valueB - percentageAllowance ) );
	}

	public static bool ValuesAreCloseToEqual( Vector3 valA, Vector3 valB )
	{
		// Each axis is checked separately, making this a per-component box test rather than a
		// distance test.
		return ( ValuesAreCloseToEqual( valA.x, valB.x ) && ValuesAreCloseToEqual( valA.y, valB.y ) && ValuesAreCloseToEqual( valA.z, valB.z ) );
	}
	
	public static float PercentageFrom0to1Backto0ForPercentage( float percentage0to1, SBEaseType easeType = SBEaseType.Linear )
	{
		// Maps 0..0.5 to an eased rise over 0..1 and 0.5..1 back down to 0, so 0.25 and 0.75 give
		// the same value. An exact 0.5 takes the second branch and yields the eased value at 1.
		if( percentage0to1 < 0.5f )
		{
			return ( SFAnimatedValue.EasedPercentageForValueAndType( percentage0to1 * 2.0f, easeType ) );
		}
		else
		{
			return ( SFAnimatedValue.EasedPercentageForValueAndType( 1.0f - ( percentage0to1 - 0.5f ) * 2.0f, easeType ) );
		}
	}
	
	public static float PercentageClampedForEndSectionOfPercentage( float mainPercentageValue, float sectionPercentageStart ) 
	{
		// A start of 1 would divide by zero below, so it is rejected with a warning and returns 0.
		if( sectionPercentageStart == 1 )
		{
			Debug.LogWarning( "sectionPercentageStart == 1 not valid" );
			return 0;
		}

		// Rescales the part after sectionPercentageStart to 0..1, e.g. start 0.8 and main 0.9 give
		// 0.1 * 5 = 0.5; anything at or before the start gives 0.
		return ( Mathf.Clamp01( ( mainPercentageValue - sectionPercentageStart ) * ( 1 / ( 1 - sectionPercentageStart ) ) ) );
	}

	public static float ValueAtPercentageBetweenValues( float percentage, float beginVal, float endVal )
	{
		return beginVal + percentage * ( endVal - beginVal );
	}

	public static float PercentageOfValueBetweenValues( float value, float startValue, float endValue, bool clamped = true )
	{
		// Inverse of ValueAtPercentageBetweenValues, e.g. 15 between 10 and 20 gives 0.5; equal
		// start and end divide by zero under float rules.
		float returnVal = ( value - startValue ) / ( endValue - startValue );
		if( clamped )
		{
			return Mathf.Clamp01( returnVal );
		}
		else
		{
			return returnVal;
		}
		
	}

	public static Vector3 PositionFlippedOverAxis( Vector3 pos, SBAxisType axis )
	{
		// Vector3 is a struct passed by value, so negating the chosen component changes only the
		// returned copy.
		pos[ SBTypes.IndexForAxisType( axis ) ] *= -1;
		return pos;
	}

	// THIS IS BAD AND IS PROBABLY NOT THE CORRECT FIX
	// USE AT YOUR OWN RISK PLEASE
	public static Quaternion RotationFlippedOverAxis( Quaternion rot, SBAxisType axisType ) // totally bad
	{
		// Keeps the Euler angle on the chosen axis and replaces each of the other two with 360
		// minus itself.
		Vector3 vec = rot.eulerAngles;
		for( int i = 0; i < 3; i++ )
		{
			if( i != SBTypes.IndexForAxisType( axisType ) )
			{
				vec[ i ] = 360f - vec[ i ];
			}
		}
		return Quaternion.Euler( vec );
	}
	
	public static int BitMaskFor32BitIndexes( int bitIndex )
	{
		if( bitIndex < 0 || bitIndex >= 32 )
		{
			Debug.LogWarning( "Bit index out of bounds: " + bitIndex );
		}
		// C# masks an int shift count to its low 5 bits, so an out-of-range index still returns a
		// mask after the warning, e.g. 33 gives 2.
		return 1 << bitIndex;
	}
	
	/// <summary>
	/// Unlike the single-index overload, out-of-range indexes are skipped. E.g. (0, 3, 40) gives 1
	/// | 8 = 9.
	/// </summary>
	public static int BitMaskFor32BitIndexes( params int[] intVals )
	{
		int returnVal = 0;
		for( int i = 0; i < intVals.Length; i++ )
		{
			if( intVals[ i ] < 0 || intVals[ i ] >= 32 )
			{
				Debug.LogWarning( "Integer index out of bounds: " + intVals[ i ] );
				continue;
			}
			
			returnVal |= BitMaskFor32BitIndexes( intVals[ i ] );
		}
		
		return returnVal;
	}
	
	public static bool BitMaskIsTrueAt32BitIndex( int bitMask, int bitIndex )
	{
		if( bitIndex < 0 || bitIndex >= 32 )
		{
			Debug.LogWarning( "Bit index out of bounds: " + bitIndex );
		}
		// Shifting left by 31 - bitIndex moves the wanted bit into the sign bit, and the
		// arithmetic shift right by 31 gives -1 if it is set or 0 if it is clear. E.g. mask 5 at
		// index 2 gives -1, so the result is true.
		return !( ( bitMask << 31 - bitIndex ) >> 31 == 0 );
	}
	
	public static int BitMaskIsTrueAt32BitIndex1or0( int bitMask, int bitIndex )
	{
		return ( BitMaskIsTrueAt32BitIndex( bitMask, bitIndex ) ? 1 : 0 );
	}

	public static float SineOscilation0to1Value( float timeval, float period )
	{
		// A 0..1 wave whose sine argument advances by PI per period, so one full cycle takes 2 *
		// period time units.
		return ( Mathf.Sin( ( timeval + Mathf.PI / ( 2 * period ) ) * Mathf.PI / period ) * 0.5f + 0.5f );
	}

	// a pulse every time unit: rising over its first half, falling over its second, each accelerated as asked
	public static float PercentageValueForPulsationAnimation( float timeValue, float timeScalar, PulsationAnimationAccelerationType riseType, PulsationAnimationAccelerationType fallType, float timeOffset = 0)
	{
		// Time and offset are scaled together, so one pulse lasts 1 / timeScalar time units.
		float val = timeValue * timeScalar +  timeOffset * timeScalar;
		// Floor, rather than an int cast, keeps the fraction in 0..1 for negative times too.
		float percentPulsant = val - Mathf.Floor( val );
		if( percentPulsant < 0.5f )
		{
			return AcceleratedPercentage( percentPulsant * 2.0f, riseType );
		}
		else
		{
			return 1.0f - AcceleratedPercentage( ( percentPulsant - 0.5f ) * 2.0f, fallType );
		}
	}

	private static float AcceleratedPercentage( float percentage, PulsationAnimationAccelerationType accelerationType )
	{
		// Any type other than EASE_IN maps to ease-out quadratic.
		return SFAnimatedValue.EasedPercentageForValueAndType( percentage, accelerationType == PulsationAnimationAccelerationType.EASE_IN ? SBEaseType.EaseInQuad : SBEaseType.EaseOutQuad );
	}

	public static float OscillationCosine( float percentage )
	{
		// Raised cosine: 0 at percentage 0 and 1, peaking at 1 when percentage is 0.5.
		return 0.5f - 0.5f * Mathf.Cos( percentage * 2.0f * Mathf.PI );
	}

	// one pulse shaped by pulseShape every totalFrames time units
	public static float PercentageValueForPulsationAnimation( float timeValue, float timeScalar, Func<float, float> pulseShape, int totalFrames, float timeOffset = 0)
	{
		if( totalFrames <= 0 )
		{
			return 0;
		}
		float val = timeValue * timeScalar +  timeOffset * timeScalar;
		// Only the whole unit at each multiple of totalFrames pulses, with pulseShape receiving
		// the fraction within it. E.g. totalFrames 3 pulses during units 0, 3, 6 and returns 0
		// otherwise.
		if( (int)val % totalFrames == 0 )
		{
			return pulseShape( val - (int)val );
		}
		return 0;
	}

	public static float PercentageValueForPulsationAnimation( float timeValue, float timeScalar, int pulsingFrames, int totalFrames, float timeOffset = 0)
	{
		if( totalFrames <= 0 )
		{
			return 0;
		}
		// More pulsing frames than total frames is rejected, and the result is 0.
		if( totalFrames < pulsingFrames )
		{
			return 0;
		}
		
		float val = timeValue * timeScalar +  timeOffset * timeScalar;
		
		// The first pulsingFrames units of each cycle pulse, e.g. 2 of 5 pulse during units 0, 1,
		// 5 and 6. Each pulsing unit is a linear triangle that reaches 1 at its midpoint and
		// returns to 0.
		if( ((int)val % totalFrames ) <= pulsingFrames - 1 )
		{
			float percentPulsant = val - (int)val;
			if( percentPulsant < 0.5f )
			{
				return percentPulsant * 2.0f;
			}
			else
			{
				return ( 1.0f - percentPulsant ) * 2.0f;
			}
		}
		else
		{
			return 0;
		}
	}
	
	// angle to axis-aligned vector is used as angle to axis is bendy
	public static float AngleInDegreesBetweenVectors( Vector2 vec1, Vector2 vec2, bool clockwiseNegative = false )
	{
		// Signed mode measures each vector from +X counterclockwise and returns rot1 - rot2
		// wrapped to -180..180. E.g. vec1 (0,1) and vec2 (1,0) give 90, and the reverse gives -90.
		// The unsigned branch returns 0..180.
		if( clockwiseNegative )
		{
			Vector2 axisEquivalent = new Vector2( 1, 0 ); // this is an equivalent to get a vector like this
			float rot1 = Vector2.SignedAngle( axisEquivalent, vec1 );
			float rot2 = Vector2.SignedAngle( axisEquivalent, vec2 );
		
			return Mathf.DeltaAngle( rot2, rot1 );
		}
		else
		{
			return Vector2.Angle( vec1, vec2 );
		}
	}

	// angle from axis aligned vector ( up vector 0,1 used here ). axis-aligned vectors are used for angle calculations because angle to/from vectors is bendy.
	public static float AngleInDegreesForVector( Vector2 vec )
	{
		// Atan of y/x covers only -90..90. Vectors with negative x get 180 added, and negatives
		// are raised by 360, giving 0..360 counterclockwise from +X. E.g. (-1,-1) gives 45 + 180 =
		// 225. The zero vector yields NaN.
		float rot = Mathf.Rad2Deg * Mathf.Atan( vec.y/vec.x );
		if( vec.x < 0.0f )
		{
			rot += 180.0f;
		}
		for(; rot < 0.0f; rot += 360f ); // normalize
		return rot;
	}
	
	public static Vector2 VectorForAngleInDegrees( float angleInDegrees )
	{
		// The factor is PI/180, so 0 degrees gives (1, 0) and 90 gives (0, 1), matching
		// AngleInDegreesForVector's convention.
		float radians = angleInDegrees * 0.01745329f;
		return new Vector2( Mathf.Cos( radians ), Mathf.Sin( radians ) );
	}

	#region paths

	public static Vector3 Vector3Null()
	{
		return ( new Vector3( -999, -999, -999 ) );
	}

	public static Vector3[] TranslatePath( Vector3[] path, Vector3 translation, bool inPlace = false )
	{
		// With inPlace, the input array is overwritten and returned; otherwise a new array holds
		// the results and path is untouched.
		Vector3[] newPath = inPlace ? path : new Vector3[ path.Length ];
		for( int i = 0; i < newPath.Length; i++ )
		{
			newPath[ i ] = path[ i ] + translation;
		}
		return newPath;
	}

	
	public static Vector3 UnitVectorFromPositionToPosition( Vector3 fromPosition, Vector3 toPosition )
	{
		Vector3 delta = toPosition - fromPosition;

		// Equal positions give the zero vector, since Unity's normalized returns zero for very
		// small vectors.
		return ( delta.normalized );
	}
	
	public static Vector3 VectorFromPointToPoint( Vector3 startPosition, Vector3 endPosition )
	{
		return ( ( endPosition - startPosition ) );
	}

	public static float SquaredDistance( Vector3 p1, Vector3 p2 )
	{
		return ( Vector3.SqrMagnitude( p1 - p2 ) );
	}
	
	public static bool DistanceIsGreaterThanLength( Vector3 p1, Vector3 p2, float length )
	{
		// Comparing squared lengths avoids a square root; a negative length is squared as well, so
		// it acts as its absolute value.
		return ( Vector3.SqrMagnitude( p1 - p2 ) > length * length );
	}
	
	public static bool DistanceIsLessThanLength( Vector3 p1, Vector3 p2, float length )
	{
		return ( Vector3.SqrMagnitude( p1 - p2 ) < length * length );
	}
	
	public static Quaternion QuaternionFromVector4( Vector4 vec4 )
	{
		return new Quaternion( vec4.x, vec4.y, vec4.z, vec4.w );
	}
	
	public static Vector4 Vector4FromQuaternion( Quaternion quat )
	{
		return new Vector4( quat.x, quat.y, quat.z, quat.w );
	}

	public static Vector3 PositionOnAttractorPath( float percentage, Vector3 startPosition, Vector3 endPosition, Vector3 launchAxis, float upVelocity, int attractExponent = 3, bool clamped = true )
	{
		if( clamped )
		{
			percentage = Mathf.Clamp01( percentage );
		}
		
		// Lifts along launchAxis in proportion to the square root of percentage while pulling
		// toward endPosition by percentage raised to attractExponent. At 0 this is startPosition,
		// and at 1 it is exactly endPosition. E.g. 0.5 with exponent 3 lifts by about 0.707 *
		// upVelocity and moves 12.5% of the way to the end.
		return Vector3.LerpUnclamped( startPosition + ( launchAxis * upVelocity * Mathf.Sqrt( percentage ) ), endPosition, SFMath.Pow( percentage, attractExponent ) );
	}
	
	/// <summary>
	/// Splits fullPercentage into totalSegments equal parts. Segments before the active one return
	/// 1, later ones return 0, and the active one returns its local progress. E.g. 4 segments at
	/// 0.6 give a raw index of 2.4, so segment 2 returns 0.4, segments 0 and 1 return 1, and
	/// segment 3 returns 0.
	/// </summary>
	public static float SegmentedSetPercentageValue( int segmentIndex, int totalSegments, float fullPercentage )
	{
		float individualSegmentDuration = 1.0f / totalSegments;
		float rawSegmentIndex = ( fullPercentage / individualSegmentDuration );
		
		int floorVal = (int)rawSegmentIndex;
		// An exact 1 gives an index equal to totalSegments; pulling it back to the last segment
		// makes that segment report 1 instead of every segment reporting 1.
		if( floorVal == totalSegments )
		{
			floorVal -= 1;
		}
		float percentageInsideIndex = rawSegmentIndex - floorVal;
	
		if( segmentIndex > floorVal )
		{
			return 0;
		}
		else if( segmentIndex < floorVal )
		{
			return 1;
		}
		else
		{
			return percentageInsideIndex;
		}
	}
	
	/// <summary>
	/// Uses the same index rule as SegmentedSetPercentageValue, so both agree on the active
	/// segment, e.g. 4 segments at 1.0 give index 3.
	/// </summary>
	public static int SegmentedSetIndexValue( int totalSegments, float fullPercentage )
	{
		float individualSegmentDuration = 1.0f / totalSegments;
		float rawSegmentIndex = ( fullPercentage / individualSegmentDuration );
		
		int floorVal = (int)rawSegmentIndex;
		if( floorVal == totalSegments )
		{
			floorVal -= 1;
		}
		
		return floorVal;
	}
	#endregion
#endregion
}
#pragma warning restore CS0219 // The variable `i' is assigned but its value is never used
