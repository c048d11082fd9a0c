/*
 * Gives a MonoBehaviour its own animated value set, updated on every Update. Subclasses register
 * values through AddAnimatedValue, which can apply a default time type and run an immediate
 * zero-delta update.
 */
using UnityEngine;

public class SFUnityAnimatableMonoBehavior : SFUnityMonoBehaviour
{
	protected SFAnimatedValueSet animatedValueSet = new SFAnimatedValueSet();

	public virtual void Update()
	{
		animatedValueSet.Update();
	}
	
	protected SFAnimatedValue AddAnimatedValue( SFAnimatedValue animatedValue, bool invokeImmediately = false )
	{
		// Returning None keeps each value's own time type; subclasses override the default to
		// force one.
		if( AnimatedValueDefaultTimeType() != SFTimeType.None )
		{
			animatedValue.TimeType = AnimatedValueDefaultTimeType();
		}
		
		animatedValueSet.AddAnimatedValue( animatedValue );
		if( invokeImmediately )
		{
			animatedValue.Update( 0f );
		}
		
		return animatedValue;
	}
	
	protected virtual SFTimeType AnimatedValueDefaultTimeType()
	{
		return SFTimeType.None;
	}
}
