/*
 * Moves one float from a start to an end value over a duration, after an optional delay, along a
 * chosen ease curve. Each Update adds a time step (by default SFTime.deltaTime for the TimeType)
 * to the elapsed time, takes off the delay and passes the eased value to UpdateToValue, which
 * subclasses override to apply it. At the duration, Complete sets the exact end value, marks the
 * value completed and calls ValueUpdateCompleted; after that, Update and Complete do nothing. The
 * static easing functions map a fraction 0..1 of the run to a fraction of the change.
 */
using UnityEngine;

public class SFAnimatedValue {
	protected float startValue;
	protected float endValue;
	protected float duration;
	protected SBEaseType easeType;
	protected float timeElapsed;

	public SFTimeType TimeType {get; set;}
	public float Delay {get; set;}
	public bool IsCompleted {get; private set;}

	/// <summary>
	/// Start, end and duration stay zero until SetupWithValues runs, so an Update before then
	/// completes at once with the end value 0.
	/// </summary>
	public SFAnimatedValue() {
		this.TimeType = SFTimeType.Gameplay;
	}

	public SFAnimatedValue( float startVal, float endVal, float duration, SBEaseType easeType, SFTimeType timeType ) {
		SetupWithValues( startVal, endVal, duration, easeType, timeType );
	}

	protected void SetupWithValues( float startVal, float endVal, float duration, SBEaseType easeType, SFTimeType timeType ) {
		this.startValue = startVal;
		this.endValue = endVal;
		this.duration = duration;
		this.easeType = easeType;
		this.TimeType = timeType;
		this.Delay = 0;
		this.timeElapsed = 0;
		this.IsCompleted = false;
	}

	public SFAnimatedValue AddDelay( float delay ) {
		this.Delay += delay;
		return this;
	}

#region Updating
	public void Update() {
		Update( SFTime.deltaTime( TimeType ) );
	}

	public void Update( float timeDelta ) {
		if ( IsCompleted ) {
			return;
		}
		timeElapsed += timeDelta;
		// Elapsed time includes the delay: with Delay 0.5 and duration 2, an elapsed 1.5 gives
		// animating time 1 and fraction 0.5.
		float animatingTime = timeElapsed - Delay;
		// While still in the delay nothing is set, so the target keeps the value it had, not the
		// start value.
		if ( animatingTime < 0 ) {
			return;
		}
		// Finishing through Complete gives the exact end value however far the last step overshot,
		// and a zero duration never reaches the division below.
		if ( animatingTime >= duration ) {
			Complete( true );
			return;
		}
		UpdateToValue( ValueForPercentage( animatingTime / duration ) );
	}

	public void Complete( bool callEndDelegate = true ) {
		if ( IsCompleted ) {
			return;
		}
		IsCompleted = true;
		UpdateToValue( endValue );
		if ( callEndDelegate ) {
			ValueUpdateCompleted();
		}
	}

	private float ValueForPercentage( float percentage ) {
		// With start 10, end 20 and EaseInQuad at fraction 0.5, the eased 0.25 gives 12.5.
		return startValue + ( endValue - startValue ) * EasedPercentageForValueAndType( percentage, easeType );
	}

	protected virtual void UpdateToValue( float newValue ) {
	}

	protected virtual void ValueUpdateCompleted() {
	}

	public virtual void WillBeRemovedFromAnAnimatedValueSet() {
	}
#endregion

#region Easing
	/// <summary>
	/// The fraction is not clamped here, and an unlisted ease type falls through to linear; Back,
	/// Elastic and EaseOutQuadOvershoot leave 0..1 mid-run, e.g. the last gives 0.8 × 1.3 = 1.04 at
	/// p 0.8.
	/// </summary>
	public static float EasedPercentageForValueAndType( float p, SBEaseType easeType ) {
		switch ( easeType ) {
			case SBEaseType.Linear: return p;
			case SBEaseType.Spring: return Spring( p );
			case SBEaseType.EaseInQuad: return p * p;
			case SBEaseType.EaseOutQuad: return 1 - ( 1 - p ) * ( 1 - p );
			case SBEaseType.EaseInOutQuad: return InOut( p, SBEaseType.EaseInQuad );
			case SBEaseType.EaseInCubic: return p * p * p;
			case SBEaseType.EaseOutCubic: return 1 - Mathf.Pow( 1 - p, 3 );
			case SBEaseType.EaseInOutCubic: return InOut( p, SBEaseType.EaseInCubic );
			case SBEaseType.EaseInQuart: return p * p * p * p;
			case SBEaseType.EaseOutQuart: return 1 - Mathf.Pow( 1 - p, 4 );
			case SBEaseType.EaseInOutQuart: return InOut( p, SBEaseType.EaseInQuart );
			case SBEaseType.EaseInQuint: return p * p * p * p * p;
			case SBEaseType.EaseOutQuint: return 1 - Mathf.Pow( 1 - p, 5 );
			case SBEaseType.EaseInOutQuint: return InOut( p, SBEaseType.EaseInQuint );
			case SBEaseType.EaseInSine: return 1 - Mathf.Cos( p * Mathf.PI / 2 );
			case SBEaseType.EaseOutSine: return Mathf.Sin( p * Mathf.PI / 2 );
			case SBEaseType.EaseInOutSine: return 0.5f - 0.5f * Mathf.Cos( p * Mathf.PI );
			case SBEaseType.EaseInExpo: return p <= 0 ? 0 : Mathf.Pow( 2, 10 * ( p - 1 ) );
			case SBEaseType.EaseOutExpo: return p >= 1 ? 1 : 1 - Mathf.Pow( 2, -10 * p );
			case SBEaseType.EaseInOutExpo: return InOut( p, SBEaseType.EaseInExpo );
			case SBEaseType.EaseInCirc: return 1 - Mathf.Sqrt( Mathf.Max( 0, 1 - p * p ) );
			case SBEaseType.EaseOutCirc: return Mathf.Sqrt( Mathf.Max( 0, 1 - ( 1 - p ) * ( 1 - p ) ) );
			case SBEaseType.EaseInOutCirc: return InOut( p, SBEaseType.EaseInCirc );
			case SBEaseType.EaseInBounce: return 1 - BounceOut( 1 - p );
			case SBEaseType.EaseOutBounce: return BounceOut( p );
			case SBEaseType.EaseInOutBounce: return InOut( p, SBEaseType.EaseInBounce );
			case SBEaseType.EaseInBack: return BackIn( p );
			case SBEaseType.EaseOutBack: return 1 - BackIn( 1 - p );
			case SBEaseType.EaseInOutBack: return InOut( p, SBEaseType.EaseInBack );
			case SBEaseType.EaseInElastic: return ElasticIn( p );
			case SBEaseType.EaseOutElastic: return 1 - ElasticIn( 1 - p );
			case SBEaseType.EaseInOutElastic: return InOut( p, SBEaseType.EaseInElastic );
			case SBEaseType.EaseOutQuadOvershoot: return p * ( 2.5f - 1.5f * p );
		}
		return p;
	}

	// the first half eases in, the second half is its mirror
	private static float InOut( float p, SBEaseType easeInType ) {
		if ( p < 0.5f ) {
			// With EaseInOutQuad at p 0.25, the quad of 0.5 is 0.25, halved to 0.125; at p 0.75
			// the mirror gives 1 − 0.125 = 0.875.
			return EasedPercentageForValueAndType( p * 2, easeInType ) / 2;
		}
		return 1 - EasedPercentageForValueAndType( ( 1 - p ) * 2, easeInType ) / 2;
	}

	private static float BounceOut( float p ) {
		const float n = 7.5625f;
		const float d = 2.75f;
		// The first arc rises to 1 at p = 1/2.75, and each later arc dips only to its added
		// constant before returning; at p 1, 7.5625 × (0.125/2.75)² + 0.984375 = 1.
		if ( p < 1 / d ) {
			return n * p * p;
		}
		if ( p < 2 / d ) {
			p -= 1.5f / d;
			return n * p * p + 0.75f;
		}
		if ( p < 2.5f / d ) {
			p -= 2.25f / d;
			return n * p * p + 0.9375f;
		}
		p -= 2.625f / d;
		return n * p * p + 0.984375f;
	}

	private static float BackIn( float p ) {
		const float s = 1.70158f;
		// Dips below 0 before rising: at p 0.5 it gives 0.25 × (1.35079 − 1.70158) ≈ −0.088, and
		// at p 1 exactly 1.
		return p * p * ( ( s + 1 ) * p - s );
	}

	private static float ElasticIn( float p ) {
		// The formula alone is not exactly 0 at p 0, so both ends are pinned.
		if ( p <= 0 || p >= 1 ) {
			return Mathf.Clamp01( p );
		}
		return -Mathf.Pow( 2, 10 * ( p - 1 ) ) * Mathf.Sin( ( p - 1.075f ) * 2 * Mathf.PI / 0.3f );
	}

	// overshoots the end a few times, settling as it nears it
	private static float Spring( float p ) {
		// Clamping keeps Pow from getting a negative base when p is above 1; at p 1 the factor (1
		// − p)^2.2 is 0, so the result is exactly 1.
		p = Mathf.Clamp01( p );
		return 1 - Mathf.Cos( p * Mathf.PI * 2.5f ) * Mathf.Pow( 1 - p, 2.2f );
	}
#endregion
}
