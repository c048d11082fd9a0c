/*
 * Wraps an animated value so each step and the finish are reported through callbacks, and keeps
 * one static pool of reusable instances shared by the whole class. CachedAnimatedValueDelegated
 * fills the pool to 350 on first use, takes an instance from its end (or makes a new pooled one
 * when it is empty), and loads values and callbacks into it. When an animated value set removes a
 * completed pooled instance, WillBeRemovedFromAnAnimatedValueSet puts it back with its callbacks
 * cleared. Instances built with the public value constructors have isCacheObject false and never
 * enter the pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class SFAnimatedValueDelegated : SFAnimatedValue {
	public DidUpdateToValueDelegate didUpdateToValueDelegateMethod;
	public DidUpdateToEndValueDelegate didUpdateToEndValueDelegateMethod;

	// caching variables
	private const int kPoolCacheSize = 350; // Let's see if this covers all Unity games
	/// <summary>
	/// Raised each time the instance goes into the pool and lowered when it is taken out, so it
	/// counts pool entries.
	/// </summary>
	private int isInObjectCache = 0;
	/// <summary>
	/// Decides whether the instance goes back to the pool on removal or recycling; it is set only
	/// at construction.
	/// </summary>
	public bool isCacheObject {get; private set;}
	private int lastRecycleFrame = -1;
	/// <summary>
	/// Null until the first fill by PrePopulateCache, which CachedAnimatedValueDelegated runs
	/// itself if needed.
	/// </summary>
	private static List<SFAnimatedValueDelegated> _pooledAnimatedValueDelgatedObjects;

	/// <summary>
	/// Constructor for pooled instances: it sets no values or callbacks, which
	/// SetupWithValuesAndDelegates loads later.
	/// </summary>
	public SFAnimatedValueDelegated( bool forCache, bool startingInCache ) {
		this.isCacheObject = forCache;
		if ( startingInCache ) {
			this.isInObjectCache++;
		}
	}
	/// <summary>
	/// Animates from 0 to 1 over the duration, so the callback receives progress.
	/// </summary>
	public SFAnimatedValueDelegated( float duration, DidUpdateToValueDelegate didUpdateToValueDelegateMethodIn ) : this(0,1,duration, didUpdateToValueDelegateMethodIn ) {
	}
	public SFAnimatedValueDelegated( float startVal, float endVal, float duration, DidUpdateToValueDelegate didUpdateToValueDelegateMethodIn ) : this( startVal, endVal, duration, SBEaseType.Linear, didUpdateToValueDelegateMethodIn ) {
	}
	public SFAnimatedValueDelegated( float startVal, float endVal, float duration, SBEaseType easeType, DidUpdateToValueDelegate didUpdateToValueDelegateMethodIn ) : this( startVal, endVal, duration, easeType, SFTimeType.Gameplay, didUpdateToValueDelegateMethodIn ) {
	}
	public SFAnimatedValueDelegated( float startVal, float endVal, float duration, SBEaseType easeType, SFTimeType timeType, DidUpdateToValueDelegate didUpdateToValueDelegateMethodIn ) : this( startVal, endVal, duration, easeType, timeType, didUpdateToValueDelegateMethodIn, null ) {
	}
    /// <summary>
    /// The other value constructors end here with Linear easing, Gameplay time and no end callback
    /// unless given.
    /// </summary>
    public SFAnimatedValueDelegated(float startVal, float endVal, float duration, SBEaseType easeType, SFTimeType timeType, DidUpdateToValueDelegate didUpdateToValueDelegateMethodIn, DidUpdateToEndValueDelegate didUpdateToEndValueDelegateMethodIn ) : base(startVal, endVal, duration, easeType, timeType) {
        SetupWithDelegates( didUpdateToValueDelegateMethodIn, didUpdateToEndValueDelegateMethodIn );
    }
	
	/// <summary>
	/// Reloads a pooled instance in place and returns it, so the factory can hand it out in one
	/// expression.
	/// </summary>
	private SFAnimatedValueDelegated SetupWithValuesAndDelegates( float startVal, float endVal, float duration, SBEaseType easeType, SFTimeType timeType, DidUpdateToValueDelegate didUpdateToValueDelegateMethodIn, DidUpdateToEndValueDelegate didUpdateToEndValueDelegateMethodIn = null) {
		this.SetupWithValues(startVal, endVal, duration, easeType, timeType);
		this.SetupWithDelegates( didUpdateToValueDelegateMethodIn, didUpdateToEndValueDelegateMethodIn );
		return this;
	}

	private void SetupWithDelegates( DidUpdateToValueDelegate didUpdateToValueDelegateMethodIn, DidUpdateToEndValueDelegate didUpdateToEndValueDelegateMethodIn ) {
		this.didUpdateToValueDelegateMethod = didUpdateToValueDelegateMethodIn;
		this.didUpdateToEndValueDelegateMethod = didUpdateToEndValueDelegateMethodIn;
	}

	override protected void UpdateToValue( float newValue ) {
		// A delegate to an instance method with a null Target is skipped, while a static one
		// always runs.
		if( this.didUpdateToValueDelegateMethod != null && ( this.didUpdateToValueDelegateMethod.Target != null || this.didUpdateToValueDelegateMethod.Method.IsStatic ) ) {
	        this.didUpdateToValueDelegateMethod(newValue);
	    }
	}

	override protected void ValueUpdateCompleted() {
		if ( this.didUpdateToEndValueDelegateMethod != null && ( this.didUpdateToEndValueDelegateMethod.Target != null || this.didUpdateToEndValueDelegateMethod.Method.IsStatic ) ) {
	        this.didUpdateToEndValueDelegateMethod();
	    }
	}

	/// <summary>
	/// Replaces any end callback set earlier instead of adding one, and returns this so it can be
	/// chained after the factory call.
	/// </summary>
	public SFAnimatedValueDelegated AddEndDelegate( DidUpdateToEndValueDelegate didEndDelegateMethod ) {
		this.didUpdateToEndValueDelegateMethod = didEndDelegateMethod;
		return this;
	}

	public static SFAnimatedValueDelegated CachedAnimatedValueDelegated( float startVal, float endVal, float duration, SBEaseType easeType, SFTimeType timeType, DidUpdateToValueDelegate didUpdateToValueDelegateMethodIn, DidUpdateToEndValueDelegate didUpdateToEndValueDelegateMethodIn = null ) {
		if ( _pooledAnimatedValueDelgatedObjects == null ) {
			if ( _pooledAnimatedValueDelgatedObjects == null ) {
				PoolLog( "Had to prepopulate cache at retreival" );
			}
			
			PrePopulateCache();
		}
		SFAnimatedValueDelegated animatedValue;
		// Taking from the end of the list avoids shifting the remaining items on removal.
		if ( _pooledAnimatedValueDelgatedObjects != null && _pooledAnimatedValueDelgatedObjects.Count > 0 ) {
			animatedValue = _pooledAnimatedValueDelgatedObjects[ _pooledAnimatedValueDelgatedObjects.Count - 1 ];
			_pooledAnimatedValueDelgatedObjects.RemoveAt( _pooledAnimatedValueDelgatedObjects.Count - 1 );
			animatedValue.isInObjectCache--;
		} else {
			if ( _pooledAnimatedValueDelgatedObjects == null ) {
				PoolLog( "_pooledAnimatedValueDelgatedObjects is null" );
			} else if ( _pooledAnimatedValueDelgatedObjects.Count == 0 ) {
				PoolLog("_pooledAnimatedValueDelgatedObjects count is zero");
			}

			// Marked as a pool object but not counted as in the pool, so it joins the pool when
			// recycled and the pool can grow past 350.
			animatedValue = new SFAnimatedValueDelegated( true, false );
		}
		return animatedValue.SetupWithValuesAndDelegates( startVal, endVal, duration, easeType, timeType, didUpdateToValueDelegateMethodIn, didUpdateToEndValueDelegateMethodIn );
	}

	public override void WillBeRemovedFromAnAnimatedValueSet() {
		if ( this.isCacheObject ) {
			RecycleCachedAnimatedValueDelegated( this );
		}
	}

	/// <summary>
	/// Does nothing when the pool was never created, so recycling before the first factory call or
	/// fill loses the instance.
	/// </summary>
	public static void RecycleCachedAnimatedValueDelegated( SFAnimatedValueDelegated animatedVal ) {
		if ( _pooledAnimatedValueDelgatedObjects == null ) {
			PoolLog("_pooledAnimatedValueDelgatedObjects is null!");
			return;
		}
		if ( animatedVal.isCacheObject ) {
			// Callbacks are cleared before the instance is reused, so a new user never triggers
			// the old owner's code.
			animatedVal.WillBeRecycled();
			_pooledAnimatedValueDelgatedObjects.Add(animatedVal);
		} else {
			PoolLog("animatedVal is not a cached object!");
		}
	}

	public static void PrePopulateCache() {
		if ( _pooledAnimatedValueDelgatedObjects == null ) {
			_pooledAnimatedValueDelgatedObjects = new List<SFAnimatedValueDelegated>(kPoolCacheSize);
		}
		// Tops the pool up to 350 and never shrinks it, so a later call refills any instances
		// taken out.
		while (_pooledAnimatedValueDelgatedObjects.Count < kPoolCacheSize) {
			_pooledAnimatedValueDelgatedObjects.Add( new SFAnimatedValueDelegated( true, true ) );
		}
	}

	private void WillBeRecycled() {
		this.didUpdateToValueDelegateMethod = null;
		this.didUpdateToEndValueDelegateMethod = null;
		this.isInObjectCache++;
		this.lastRecycleFrame = Time.frameCount;
	}

	private static void PoolLog( string logString ) {
	}
}
