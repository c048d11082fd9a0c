/*
 * Builds DOTween tweeners for a Transform from a HOtoDOTweenHolderParams object, which carries the
 * tween kind, target value, ease, delay, completion callback, update mode and id. To and the
 * DOTweenFromHOTween extension follow one path: pick a getter and setter by tween kind, then chain
 * the common settings. CachedInLineTweenHolderParams hands out one shared params object, reset on
 * every call.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;

public static class SFDOTweenUtilities
{
	private static HOtoDOTweenHolderParams _cachedHolderParams;
	
	// Okay, this is pretty straight ahead...let's do this thang
	public static Tweener To(Transform t, float duration, HOtoDOTweenHolderParams holderParams)
	{
		return DOTweenFromHOTween(t, duration, holderParams);
	}
	
	/// <summary>
	/// Only local rotation and local position animate. Any other kind logs an error and returns a
	/// tween that leaves the transform unchanged, so callers still get a non-null Tweener with the
	/// same delay, ease and callback.
	/// </summary>
	public static Tweener DOTweenFromHOTween(this Transform t, float duration, HOtoDOTweenHolderParams holderParams)
	{
		Tweener DOTween = null;
		if(holderParams.converterTweenType == HOtoDOTweenHolderParams.ConverterTweenType.LocalRotation)
		{
	        // Rotation is tweened as a four-component vector built from the quaternion, then
	        // turned back into a quaternion in the setter.
	        DOTween = DG.Tweening.DOTween.To(() => SFMath.Vector4FromQuaternion(t.localRotation),
	        		x => t.localRotation = SFMath.QuaternionFromVector4(x),
	        		SFMath.Vector4FromQuaternion(holderParams.rotationValue), duration);
			
		}
		else if(holderParams.converterTweenType == HOtoDOTweenHolderParams.ConverterTweenType.LocalPosition)
		{
	        DOTween = DG.Tweening.DOTween.To(() => t.localPosition,
	        		x => t.localPosition = x,
	        		holderParams.vectorValue, duration);
			
		}
		else
		{
			Debug.LogError("Can't animate, conversion type unknown: " + holderParams.converterTweenType);
			DOTween = DG.Tweening.DOTween.To(() => t.localPosition,
	        		x => t.localPosition = t.localPosition,
	        		t.localPosition, duration);
		}
		
        DOTween.SetAutoKill(true)
	        .SetEase(holderParams.DOTweenEaseType())
	        .SetDelay(holderParams.delay)
	        .OnComplete(holderParams.onComplete)
	        .SetUpdate(holderParams.DOTweenUpdateType(),holderParams.DOTweenUpdateTypeIsTimeIndependent())
	        	.SetId (holderParams.intId);	// Attempt to pass an int in as a void *
        
        return DOTween;
	}
	
	//### USING THIS WILL CAUSE KILLED TWEENS WHILE THEY ARE SET TO LOOP INTERMITTENTLY
	public static HOtoDOTweenHolderParams TweenParms(){ return CachedInLineTweenHolderParams(); }
	
    /// <summary>
    /// Every call returns the same object, and ResetVariables clears whatever the previous caller
    /// set on it, so each caller must finish with it before the next call.
    /// </summary>
    public static HOtoDOTweenHolderParams CachedInLineTweenHolderParams()
	{
		if(_cachedHolderParams == null)
			_cachedHolderParams = new HOtoDOTweenHolderParams();
		_cachedHolderParams.ResetVariables();
		return _cachedHolderParams;
	}
}
