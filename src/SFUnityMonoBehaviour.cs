/*
 * Base MonoBehaviour with editor context-menu actions that log the local transform as pasteable C#
 * source. It also has coroutine helpers that run a callback or destroy the GameObject after a
 * delay, measured through SFTimeController or in real time through SFTime. Delayed work runs as
 * coroutines on this component, so it stops if the GameObject is deactivated or destroyed first.
 * Every destroy path ends in DestroyImmediately, which subclasses can override.
 */
using System.Collections;
using UnityEngine;
using System.Globalization;

public class SFUnityMonoBehaviour : MonoBehaviour
{
	[ContextMenu( "Print Local Transform Code" )]
	protected void PrintTransformCode()
	{
		string codeString = string.Empty;
		// Rotation is written as Quaternion.Euler of localEulerAngles, which Unity reports in
		// 0..360, so the logged angles may differ from those typed in the inspector.
		codeString += "this.transform.localPosition = " + StringForLocalPosition() + ";";
		codeString += "\nthis.transform.localRotation = " + StringForLocalQuaternionEulerRotation() + ";";
		codeString += "\nthis.transform.localScale = " + StringForLocalScale() + ";";
		SFDebug.Log( codeString );
	}
	
	[ContextMenu( "Print HOTween Animate To Code" )]
	protected void PrintHOTweenToLocalPositionRotation()
	{
		// The logged call leaves duration and easeType as bare names that the pasting code must
		// define.
		string codeString = "HOTween.To(this.transform, duration, new TweenParms().Prop(\"localPosition\", " + StringForLocalPosition() + ").Prop(\"localRotation\", " + StringForLocalQuaternionEulerRotation() + ").Ease(easeType));";
		SFDebug.Log( codeString );
	}
	
	private string StringForLocalPosition()
	{
		// InvariantCulture keeps "." as the decimal separator on any locale, and the f suffix
		// makes each literal a float, so the text compiles as pasted.
		return ( "new Vector3(" + transform.localPosition.x.ToString(CultureInfo.InvariantCulture) + "f, " + transform.localPosition.y.ToString(CultureInfo.InvariantCulture) + "f, " + transform.localPosition.z.ToString(CultureInfo.InvariantCulture) + "f)" );
	}
	
	private string StringForLocalQuaternionEulerRotation()
	{
		return ( "Quaternion.Euler(" + transform.localEulerAngles.x.ToString(CultureInfo.InvariantCulture) + "f, " + transform.localEulerAngles.y.ToString(CultureInfo.InvariantCulture) + "f, " + transform.localEulerAngles.z.ToString(CultureInfo.InvariantCulture) + "f)" );
	}
	
	private string StringForLocalScale()
	{
		return ( "new Vector3(" + transform.localScale.x.ToString(CultureInfo.InvariantCulture) + "f, " + transform.localScale.y.ToString(CultureInfo.InvariantCulture) + "f, " + transform.localScale.z.ToString(CultureInfo.InvariantCulture) + "f)" );
	}
	
	#region helpers
	
	public void PerformMethodAfterDelay( SFUnityNoParameterMethod methodDelegate, float delay, bool realTimeDelay = false )
	{
		StartCoroutine( co_PerformMethodAfterDelay( methodDelegate, delay, realTimeDelay ) );
	}

	IEnumerator co_PerformMethodAfterDelay( SFUnityNoParameterMethod methodDelegate, float delay, bool realTimeDelay )
	{
		// A delay of 0 or less skips the wait, and because a coroutine runs synchronously up to
		// its first yield, the callback then fires inside StartCoroutine.
		if( delay > 0 )
		{
			if( realTimeDelay )
			{
				// Yielding the Coroutine from WaitForRealSeconds suspends this coroutine until
				// that nested one finishes.
				yield return WaitForRealSeconds( delay );
			}
			else
			{
				yield return SFTimeController.WaitForSeconds( delay, true );
			}
		}

		methodDelegate();
	}
	
	/// <summary>
	/// Like the scaled-time path of PerformMethodAfterDelay but passes obj to the callback; there
	/// is no real-time option.
	/// </summary>
	public void PerformMethodWithObjectAfterDelay( SFUnityObjectParameterMethod methodDelegate, float delay, System.Object obj )
	{
		StartCoroutine( _PerformMethodWithObjectAfterDelay( methodDelegate, delay, obj ) );
	}
	
	IEnumerator _PerformMethodWithObjectAfterDelay( SFUnityObjectParameterMethod methodDelegate, float delay, System.Object obj )
	{
		if( delay > 0 )
		{
			yield return SFTimeController.WaitForSeconds( delay, true );
		}
		
		methodDelegate( obj );
	}
	
	/// <summary>
	/// Returns the started Coroutine so a caller can yield on it; it ends on the first frame where
	/// SFTime.realTime reaches start plus time.
	/// </summary>
	public Coroutine WaitForRealSeconds( float time ) // better in fixedupdate
	{
		return StartCoroutine( co_WaitForRealSeconds( time ) );
	}
	
	IEnumerator co_WaitForRealSeconds( float time ) // better in fixedupdate
	{
		float start = SFTime.realTime;
		while ( SFTime.realTime < start + time )
		{
			yield return null;
		}
	}
	
	protected virtual void Log( string logString, UnityEngine.Object context = null)
	{
		// override me. passing null to this is a weird use of override anyway
	}
	
	public void SetIsActiveToFalse()
	{
		gameObject.SetActive( false );
	}
	
	public virtual void DestroyAfterRealTimeDelay( float delay )
	{
		// Coroutines cannot start on an inactive GameObject, so an inactive object is destroyed at
		// once instead of after the delay.
		if( gameObject.activeInHierarchy )
		{
			StartCoroutine( _DestroyAfterRealTimeDelay( delay ) );
		}
		else
		{
			DestroyImmediately();
		}
	}
	
	public virtual void DestroyAfterDelay( float delay )
	{
		if( gameObject.activeInHierarchy )
		{
			StartCoroutine( _DestroyAfterDelay( delay ) );
		}
		else
		{
			DestroyImmediately();
		}
	}
	
	/// <summary>
	/// Object.Destroy removes the GameObject after the current frame's update, not at the call;
	/// overriding this changes how every delayed destroy here ends.
	/// </summary>
	public virtual void DestroyImmediately()
	{
		Destroy( gameObject );
	}

	IEnumerator _DestroyAfterDelay( float delay )
	{
		if( delay > 0 )
		{
			yield return SFTimeController.WaitForSeconds( delay, true );
		}
		
		DestroyImmediately();
	}
	
	// use for post-pause destroys
	IEnumerator _DestroyAfterRealTimeDelay( float delay )
	{
		if( delay > 0 )
		{
			yield return WaitForRealSeconds( delay );// needs to be realtime to avoid time dependency issues
		}
		
		DestroyImmediately();
	}
	
	#endregion
}
