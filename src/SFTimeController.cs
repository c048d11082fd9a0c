/*
 * Runs the game's clocks from one controller. Each SFTimeController.Update sets Time.timeScale to
 * the engine scalar times a combined gameplay scalar, or to zero while paused. It then scales the
 * physics step, advances animated values and timer events, and publishes menu, gameplay, general,
 * fixed and real times into the static SFTime. The gameplay scalar merges timed scalar infos with
 * variable scalars owned by other objects; expired infos are dropped and their end callbacks
 * queued as timer events. A fade to zero ends by pausing the game. The controller also caches
 * yield instructions, shows an optional frame-rate readout and times actions with a stopwatch.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System;

using Object = UnityEngine.Object;
using Debug = UnityEngine.Debug;

/// <summary>
/// Protected pass-level variable scalar, clears itself out if safteyObject goes away
/// Allows global (time) effects to effect multiple objects in different scripts.
/// </summary>
public class SFVariableTimeScalar
{
	/// <summary>
	/// Lifetime anchor for the registration. Because it is a UnityEngine.Object, a destroyed owner
	/// also compares equal to null, so destroying it unregisters the scalar on the controller's
	/// next update.
	/// </summary>
	protected Object safteyObject;

	public SFVariableTimeScalar(Object safteyObjectIn)
	{
		safteyObject = safteyObjectIn;
		// 1 is neutral in GameplayTimeScalar, counting as neither a speed-up nor a slow-down.
		TimeScalarValue = 1;
	}

	/// <summary>
	/// Leaves the safety object null and the value at 0. The animatable subclass uses this
	/// constructor, sets the safety object itself and overrides TimeScalarValue.
	/// </summary>
	public SFVariableTimeScalar()
	{
	}

	public virtual float TimeScalarValue
	{
		get;
		set;
	}

	public bool Invalidated
	{
		get
		{
			return (safteyObject == null);
		}
	}

	/// <summary>
	/// Called once per controller update with unscaled delta; the base scalar has nothing to
	/// advance.
	/// </summary>
	public virtual void UpdateWithRealTimeDelta(float realTimeDelta)
	{
		
	}

	/// <summary>
	/// Makes Invalidated true, so the controller drops this scalar on its next update even if the
	/// owner still exists.
	/// </summary>
	public void Invalidate()
	{
		safteyObject = null;
	}
}

/// <summary>
/// Takes its value from an SFIndependentScalableTimeValue whose rate limit is 1 per second. It is
/// advanced with real delta, so a scalar heading toward 0 does not slow its own change.
/// </summary>
public class SFVariableAnimatableTimeScalar : SFVariableTimeScalar
{
	public SFIndependentScalableTimeValue TimeScalarAnimator;

	public SFVariableAnimatableTimeScalar(Object safteyObjectIn)
	{
		safteyObject = safteyObjectIn;
		TimeScalarAnimator = new SFIndependentScalableTimeValue(1);
	}

	public override float TimeScalarValue
	{
		get
		{
			return TimeScalarAnimator.CurrentTimeScalar();
		}
		set
		{
			// Assigning applies the value at once. To change gradually, call
			// TimeScalarAnimator.SetTimeScalar with animated set to true.
			TimeScalarAnimator.SetTimeScalar(value, false);
		}
	}

	public override void UpdateWithRealTimeDelta(float realTimeDelta)
	{
		TimeScalarAnimator.UpdateWithTimeDelta(realTimeDelta);
	}
}

/// <summary>
/// Snapshot refreshed by SFTimeController.Update through SetTimeValues. Reads during a frame return
/// the values set most recently.
/// </summary>
public static class SFTime
{
    public static float menuDeltaTime                   { get; private set; }
    public static float menuTime                        { get; private set; }
    public static float gameplayDeltaTime               { get; private set; }
    public static float gameplayTime                    { get; private set; }
    public static float gameplaySafeFramerate           { get; private set; }
    public static float generalDeltaTime                { get; private set; }
    public static float generalTime                     { get; private set; }
    public static float fixedDeltaTime                  { get; private set; }
    public static float fixedTime                       { get; private set; }
    public static float realDeltaTime                   { get; private set; }
    public static float realTime                        { get; private set; }
    
    public static void SetTimeValues(float menuDeltaIn, float menuTimeIn,
                                     float gameplayDeltaIn, float gameplayTimeIn,
			                         float generalDeltaIn, float generalTimeIn,
                                     float fixedDeltaIn, float fixedTimeIn,
			                         float realDeltaIn, float realTimeIn)
    {
        menuDeltaTime = menuDeltaIn;
        menuTime = menuTimeIn;
        gameplayDeltaTime = gameplayDeltaIn;
        gameplayTime = gameplayTimeIn;
        generalDeltaTime = generalDeltaIn;
        generalTime = generalTimeIn;
        fixedDeltaTime = fixedDeltaIn;
        fixedTime = fixedTimeIn;
        realDeltaTime = realDeltaIn;
        realTime = realTimeIn;

        // Frame rate from gameplay delta, clamped to 1..1000. A delta of 0.02 gives 50; a delta
        // below 0.001, including 0 while paused, gives 1000; a delta of 2 gives 0.5, which clamps
        // to 1.
        gameplaySafeFramerate = Mathf.Clamp(gameplayDeltaIn >= 0.001f ? (1.0f / gameplayDeltaIn) : 1000.0f, 1, 1000);
    }

    
    /// <summary>
    /// Extension on SFTimeType. A type other than these four asserts and falls back to real delta.
    /// </summary>
    public static float deltaTime(this SFTimeType timeType)
    {
        if(timeType == SFTimeType.Menu)
            return menuDeltaTime;
        
        if(timeType == SFTimeType.Gameplay)
            return gameplayDeltaTime;

        if(timeType == SFTimeType.General)
            return generalDeltaTime;

        if(timeType == SFTimeType.Real)
            return realDeltaTime;

        SFDebug.Assert(false, "unknown time type");
        return realDeltaTime;
    }
    
    /// <summary>
    /// Returns Unity's smoothDeltaTime for every type; only General skips the warning.
    /// </summary>
    public static float smoothDeltaTime(SFTimeType timeType)
    {
        if(timeType == SFTimeType.General)
            return Time.smoothDeltaTime;
        else
            SFDebug.LogWarning("smooth delta time not implemented for " + timeType);

        return Time.smoothDeltaTime;
    }
    
    public static float time(this SFTimeType timeType)
    {
        if(timeType == SFTimeType.Menu)
            return menuTime;
        
        if(timeType == SFTimeType.Gameplay)
            return gameplayTime;

        if(timeType == SFTimeType.General)
            return generalTime;

        if(timeType == SFTimeType.Real)
            return realTime;

        SFDebug.Assert(false, "unknown time type");
        return realTime;
    }
}
/// <summary>
/// SFTimeController
/// </summary> 
public sealed class SFTimeController // singleton
{
    /// <summary>
    /// The only instance is sharedInstance, created when the type is initialized.
    /// </summary>
    SFTimeController() { }
    
    static readonly SFTimeController sharedInstance = new SFTimeController();
    
    /// <summary>
    /// Set on pausing and refreshed on every paused Update.
    /// </summary>
    private int lastPausedFrame;
    
    public bool Paused { get; private set; }

    public bool IsOrWasPaused 
    { 
        // Example: paused at frame 100, this is true at frames 100 and 101 and false from 102, so
        // code running just after an unpause can still tell.
        get { return Mathf.Abs(lastPausedFrame - Time.frameCount) < 2; } 
    }

    /// <summary>
    /// Extra multiplier on the physics step, applied every Update.
    /// </summary>
    public float fixedDeltaTimeScalar = 1.0f;
    /// <summary>
    /// Base physics step, captured in Start; Update derives Time.fixedDeltaTime from it each frame.
    /// </summary>
    private float startingFixedDeltaTime;
    
    private const int FPS_ARRAY_LENGTH = 60;
    
    private float realDeltaTime
    {
        get; set;
    }

    private float lastRealtimeSinceStartup;
    
    private float realTime
    {
        get { return Time.realtimeSinceStartup; }
    }

    private float gameplayTime;
    
    private float menuTime;

    /// <summary>
    /// Ring buffer of the last 60 real frame deltas; the index marks the slot written next.
    /// </summary>
    private float[] previousTimeDeltas = new float[FPS_ARRAY_LENGTH];
    
    private int previousTimeDeltasCurrentIndex;
    
    /// <summary>
    /// Real time of the next readout refresh.
    /// </summary>
    private float nextFPSUpdateTime;

    private int fpsUpdateCount;

    /// <summary>
    /// Pending callbacks, counted down each Update in their own time type.
    /// </summary>
    private List<SFTimerEvent> timerEvents = new List<SFTimerEvent>();

    private SFAnimatedValueSet animatedValueSet = new SFAnimatedValueSet(100);
    
    private class SFTimeScalarInfo
    {
        public float TimeScalar;
        public float Duration;
        public float Delay;
        public SFTimerEvent OnEndTimerEvent;
        public float StartTime;

        /// <summary>
        /// Neutral 1 during the delay, then the flat scalar until removal.
        /// </summary>
        public virtual float TimeScalarValue(float realTime)
        {
            if(realTime < (StartTime + Delay))
                return 1;

            return TimeScalar;
        }

        public float FullDuration()
        {
            return Delay + Duration;
        }

        public bool ShouldBeRemoved(float realTime)
        {
            // Expiry is judged in real time, so a slowdown does not lengthen itself.
            return realTime >= StartTime + FullDuration();
        }
    }

    private class SFTimeScalarInfoFadeable : SFTimeScalarInfo
    {
        public override float TimeScalarValue(float realTime)
        {
            // t is the time elapsed after the delay divided by Duration. Mathf.Lerp clamps t to
            // 0..1, so during the delay this returns TimeScalar, not the base class's neutral 1.
            // Example: from 1 to 0 over 2 s, 0.5 s in gives 0.75.
            float lerpAmount = ((realTime - (StartTime + Delay)) / Duration);
            return Mathf.Lerp(TimeScalar, EndTimeScalar, lerpAmount);
        }

        public float EndTimeScalar;
    }

    private List<SFTimeScalarInfo> timeScalarInfos = new List<SFTimeScalarInfo>(50);

    /// <summary>
    /// The fade that ends in a pause. It is also held in timeScalarInfos; this reference lets its
    /// expiry trigger the pause and lets it be cancelled.
    /// </summary>
    private SFTimeScalarInfoFadeable goToPauseTimeScalarInfo;
    
    private List<SFVariableTimeScalar> variableTimeScalars = new List<SFVariableTimeScalar>(50);
    
    public static SFTimeController SharedInstance
    {
        get
        {
            return sharedInstance;
        }
    }

    public float TimeScalar
    {
        get {
			// Reflects the value Update last wrote.
			return Time.timeScale;
        }
    }

	public float NonZeroTimeScalar
	{
		get {
			// A floor of 0.01 lets callers divide by it while paused.
			return Mathf.Max(0.01f, TimeScalar);
		}
	}

    /// <summary>
    /// Must run before the first Update; otherwise the base step is 0 and Update writes a physics
    /// step of 0, unless the engine-controller branch below sets 0.02.
    /// </summary>
    public void Start()
    {
        startingFixedDeltaTime = Time.fixedDeltaTime;
    }
    
    #region Core loop
    
    public void Update()
    {
        // If the engine controller is missing, its references are re-established and the base
        // physics step falls back to 0.02 s.
        if(SFEngineController.SharedInstance == null) {
            Debug.LogWarning("SFEngineController.SharedInstance == null");
            SFEngineController.ReestablishObjectReferences();
            startingFixedDeltaTime = 0.02f;
        }
        
        float engineTimeScalar = SFEngineController.SharedInstance.TimeScalar;

        // Computed even while paused; the pause zeroes only the engine part, so the product is 0.
        float gameplayTimeScalar = GameplayTimeScalar();
        
        if(Paused) {
            engineTimeScalar = 0;
            // Refreshed on every paused frame, so IsOrWasPaused holds for the whole pause and one
            // frame after it.
            lastPausedFrame = Time.frameCount;
        }
		
		// Both factors multiply, so a 0.5 engine scalar and a 0.5 gameplay scalar give a scale of
		// 0.25.
		Time.timeScale = engineTimeScalar * gameplayTimeScalar;
		
		// Scaling by Time.timeScale keeps the physics step constant in real seconds. Example: base
		// 0.02 at scale 0.5 gives 0.01 of game time, which is still 0.02 real seconds per step.
		Time.fixedDeltaTime = startingFixedDeltaTime * fixedDeltaTimeScalar * Time.timeScale;
		
        // update items
        animatedValueSet.Update();
        
        // Counts down with SFTime values that are refreshed only at the end of this method, so
        // they hold the previous Update's deltas.
        UpdateTimerEvents();
        
        // perform calcs for real-world time stuff            
        realDeltaTime = Time.realtimeSinceStartup - lastRealtimeSinceStartup;
        
        // realDeltaTime is the unscaled time since the previous Update; it feeds the readout, the
        // menu and real slots, and the next frame's variable scalars.
        lastRealtimeSinceStartup = Time.realtimeSinceStartup;
        
        // The ring buffer is fed only while the readout is active.
        if(SFEngineController.FPSLineLogIsActive())
            UpdateFrameRateEstimation();

        // Runs after Time.timeScale is set, so an info expiring now still shaped this frame. A
        // pause it triggers takes effect in the next Update.
        UpdateTimeScalarInfos();

        float actualDeltaTime = Time.deltaTime;

        // Accumulates scaled Time.deltaTime, so gameplay time stands still while paused or at
        // scale 0.
        gameplayTime += actualDeltaTime;

        // The menu and real slots both receive unscaled real time, so menus keep running during a
        // gameplay pause; the general slots use Unity's own deltaTime and time.
        SFTime.SetTimeValues(realDeltaTime, realTime,
                             actualDeltaTime, gameplayTime,
                             Time.deltaTime, Time.time,
                             Time.fixedDeltaTime, Time.fixedTime,
                             realDeltaTime, realTime);
    }

    public float lastPauseGameplayTime { get; private set; }
    public float lastPauseChangedMenuTime { get; private set; }
	/// <summary>
	/// Toggles the pause. Audio follows only when includeAudio is true or when unpausing, so
	/// unpausing always resumes the listener, while a pause with includeAudio false leaves sound
	/// playing.
	/// </summary>
	public void SwitchPaused(bool includeAudio = true)
	{
		// must call this on Engine update thread only
		Paused = !Paused;
        
        // Menu time of every change; gameplay time and frame are recorded only when pausing.
        lastPauseChangedMenuTime = SFTime.menuTime;
        if(Paused) {
            lastPauseGameplayTime = SFTime.gameplayTime;
            lastPausedFrame = UnityEngine.Time.frameCount;
        }

		if(includeAudio || !Paused)
			AudioListener.pause = Paused;
	}
    #endregion
    
    #region frame rate estimation
    
    private void UpdateFrameRateEstimation()
    {
        previousTimeDeltas[previousTimeDeltasCurrentIndex] = realDeltaTime;
        
        previousTimeDeltasCurrentIndex = (previousTimeDeltasCurrentIndex + 1) % previousTimeDeltas.Length;
        
        if(realTime >= nextFPSUpdateTime) {
            // Refreshes every 0.5 real seconds; frames in between only fill the buffer.
            nextFPSUpdateTime = realTime + 0.5f;
            
            ++fpsUpdateCount;
            
            float totalTime = 0;

            // Largest and second-largest deltas, meaning the slowest frames; minTime is the
            // fastest frame.
            float maxTime = 0;
            float nextMaxTime = 0;

            float minTime = 999.0f;

            for(int i = 0; i < previousTimeDeltas.Length; ++i) {
                totalTime += previousTimeDeltas[i];

                if(previousTimeDeltas[i] > maxTime) {
                    nextMaxTime = maxTime;
                    maxTime = previousTimeDeltas[i];
                }
                else if(previousTimeDeltas[i] > nextMaxTime) {
                    nextMaxTime = previousTimeDeltas[i];
                }

                if(previousTimeDeltas[i] < minTime)
                    minTime = previousTimeDeltas[i];
            }

            // Mean fps over the window: 60 slots summing to 1.0 s give 60.0. Slots not yet written
            // count as a delta of 0 in the sum.
            float frameRateNumber = 1.0f/(totalTime/previousTimeDeltas.Length);
            
            string frameRateString = "" + frameRateNumber.ToString("f1");
			
			// Below 25 fps the text is red at 28, below 35 an orange-red at 24, below 45 orange at
			// 20, below 55 yellow at 18, and otherwise white at 14.
			int fontSize = 14;
			Color fontColor = Color.white;
			if(frameRateNumber < 25) {
				fontColor = Color.red;
				fontSize = 28;
			}
			else if(frameRateNumber < 35) {
				fontColor = Color.Lerp(new Color(1.0f, 0.745639f, 0.5147059f), Color.red, 0.5f);
				fontSize = 24;
			}
			else if(frameRateNumber < 45) {
				fontColor = new Color(1.0f, 0.745639f, 0.5147059f);
				fontSize = 20;
			}
			else if(frameRateNumber < 55) {
				fontColor = Color.yellow;
				fontSize = 18;
			}

			SFEngineController.SetFPSLineLogString(frameRateString, fontColor, fontSize);

            // The sub-line updates on every second refresh, about once a second. The minTime > 0
            // test skips it while any slot is still 0, such as before the buffer has been filled.
            if(fpsUpdateCount % 2 == 0 && maxTime > 0 && minTime > 0)
                SFEngineController.SetFPSLineSubLogString("_" + Mathf.RoundToInt(1.0f/maxTime) + "_" + "\n\n-" +
                                                           Mathf.RoundToInt(1.0f/nextMaxTime) + "-" + "\n\n*" +
                                                           Mathf.RoundToInt(1.0f/minTime) + "*", ColorForFPSValue(1.0f/maxTime), 13);
        }
    }
    
    /// <summary>
    /// Uses the same thresholds and colours as the main line, applied here to the slowest-frame
    /// rate.
    /// </summary>
    private Color ColorForFPSValue(float fpsVal)
    {
        if(fpsVal < 25) {
            return Color.red;
        }
        else if(fpsVal < 35) {
            return Color.Lerp(new Color(1.0f, 0.745639f, 0.5147059f), Color.red, 0.5f);
        }
        else if(fpsVal < 45) {
            return new Color(1.0f, 0.745639f, 0.5147059f);
        }
        else if(fpsVal < 55) {
            return Color.yellow;
        }
        else {
            return Color.white;
        }
    }
    
    #endregion

    #region timer events
    private void UpdateTimerEvents()
    {
        if(timerEvents.Count > 0) {
            // A snapshot, so callbacks that add events do not change the list being enumerated.
            SFTimerEvent[] currentEvents = timerEvents.ToArray();
            foreach(SFTimerEvent timerEvent in currentEvents) {
                timerEvent.TimeLeft -= SFTime.deltaTime(timerEvent.TimeType);

                // An expired event whose callback object is null is dropped without being called.
                if(timerEvent.TimeLeft <= 0 && timerEvent.CallBackObject != null) {
                    timerEvent.CallbackMethod();
                }
            }
            
            // Removes only expired events from the snapshot. Events added by callbacks during this
            // pass stay, even if already expired, and are counted down on the next Update.
            timerEvents.RemoveAll( delegate(SFTimerEvent timeEvent) {
                return timeEvent.TimeLeft <= 0 && Array.IndexOf(currentEvents, timeEvent) >= 0;
            });
        }
        
    }
    
    /// <summary>
    /// The event is added even with a null object; it then expires without running.
    /// </summary>
    public void AddTimerEventCallback(SFUnityNoParameterMethod callbackMethod, Object callbackObj, float duration, SFTimeType timeType)
    {
        if(callbackObj == null)
            Debug.LogWarning("AddTimerEventCallback called with null callbackObj, will not run");

        SFTimerEvent timerEvent = new SFTimerEvent();
        timerEvent.CallbackMethod = callbackMethod;
        timerEvent.CallBackObject = callbackObj;
        timerEvent.TimeLeft = duration;
        timerEvent.TimeType = timeType;

        AddTimerEvent(timerEvent);
    }
    
    public void AddTimerEvent(SFTimerEvent timerEvent)
    {
        timerEvents.Add(timerEvent);
    }
    #endregion
    
    #region animated values
    /// <summary>
    /// Static entry points that forward to the shared instance's animated value set.
    /// </summary>
    public static void AddAnimatedValue(SFAnimatedValue animatedValue)
    {
        if(sharedInstance != null)
            sharedInstance.animatedValueSet.AddAnimatedValue(animatedValue);
        else SFDebug.LogWarning("SFTimeController uninitialized (is HAL present?)");
    }
    
    public static void RemoveAnimatedValue(SFAnimatedValue animatedVal)
    {
        sharedInstance.animatedValueSet.RemoveAnimatedValue(animatedVal);
    }

    #endregion

    #region time scalar infos
    private float GameplayTimeScalar()
    {
        float maxTimeScalarFactor = 1;
        float flatTimeScalar = 1;

        // time scale up is powerful and multiplicative, so only max out on increases
        // to not get lost at the end of gameplay

        // timescalar down takes priority, take min out of all time scalars on the stack

        for(int i=0; i<timeScalarInfos.Count; ++i) {
            // Evaluated at real time, so delays and fades run on unscaled seconds.
            float tsVal = timeScalarInfos[i].TimeScalarValue(realTime);

            // Example: infos at 2 and 0.5 with a variable scalar at 0.8 give 2 × 0.5 = 1.0; values
            // of exactly 1 are ignored.
            if(tsVal > 1)
                maxTimeScalarFactor = Mathf.Max(maxTimeScalarFactor, tsVal);
            else if(tsVal < 1)
                flatTimeScalar = Mathf.Min(flatTimeScalar, tsVal);
        }

        for(int i=0; i<variableTimeScalars.Count; ++i) {
            float tsVal = variableTimeScalars[i].TimeScalarValue;

            if(tsVal > 1)
                maxTimeScalarFactor = Mathf.Max(maxTimeScalarFactor, tsVal);
            else if(tsVal < 1)
                flatTimeScalar = Mathf.Min(flatTimeScalar, tsVal);
        }

        return maxTimeScalarFactor * flatTimeScalar;
    }
    
    private void UpdateTimeScalarInfos()
    {
        // clear out goToPause info and enforce pause
        if(goToPauseTimeScalarInfo != null && goToPauseTimeScalarInfo.ShouldBeRemoved(realTime)) {
            // Pauses without touching audio. The fade info itself leaves timeScalarInfos in the
            // expiry loop below, since it has also expired.
            if(!Paused)
                SwitchPaused(false);
            
            goToPauseTimeScalarInfo = null;
        }

        if(timeScalarInfos.Count > 0) {
            // Iterates a copy so Remove on the real list is safe mid-loop.
            SFTimeScalarInfo[] scalarInfoArray = timeScalarInfos.ToArray();

            List<SFTimeScalarInfo> timeScalarInfoList =
                new List<SFTimeScalarInfo>(scalarInfoArray);

            for(int i=0; i<timeScalarInfoList.Count; ++i) {
                SFTimeScalarInfo timeScalarInfo = timeScalarInfoList[i];

                if(timeScalarInfo.ShouldBeRemoved(realTime)) {
                    // The end callback is queued as a real-time timer event, not called here.
                    if(timeScalarInfo.OnEndTimerEvent != null)
                        AddTimerEvent(timeScalarInfo.OnEndTimerEvent);

                    timeScalarInfos.Remove(timeScalarInfo);
                }
            }
        }


        if(variableTimeScalars.Count > 0) {
            // Invalidated scalars are dropped before the rest are advanced.
            variableTimeScalars.RemoveAll(scalar => scalar.Invalidated);
            // SFTime.realDeltaTime still holds the previous Update's real delta, because
            // SetTimeValues runs after this method.
            variableTimeScalars.ForEach(item => item.UpdateWithRealTimeDelta(SFTime.realDeltaTime));
        }
    }

    /// <summary>
    /// The caller keeps the returned scalar to set its value. It stays registered until its safety
    /// object is destroyed or Invalidate is called.
    /// </summary>
    public SFVariableTimeScalar NewVariableTimeScalar(Object callBackSafteyObject)
    {
        SFVariableTimeScalar newScalar = new SFVariableTimeScalar(callBackSafteyObject);

        variableTimeScalars.Add(newScalar);

        return newScalar; 
    }

    public SFVariableAnimatableTimeScalar NewAnimatableVariableTimeScalar(Object callBackSafteyObject)
    {
        SFVariableAnimatableTimeScalar newScalar = new SFVariableAnimatableTimeScalar(callBackSafteyObject);

        variableTimeScalars.Add(newScalar);

        return newScalar;
    }

    /// <summary>
    /// Example: (0.5, 2, 1) stays neutral for 1 real second, halves time for 2 real seconds, and is
    /// removed after 3 real seconds.
    /// </summary>
    public void AddTimeScalarForDuration(float newTimeScalarVal, 
                                         float duration, float delay = 0,
                                         SFUnityNoParameterMethod callBackMethod = null, 
                                         Object callBackSafteyObject = null)
    {
        SFTimeScalarInfo newTimeScalarInfo = new SFTimeScalarInfo();

        newTimeScalarInfo.StartTime = realTime;
        newTimeScalarInfo.TimeScalar = newTimeScalarVal;
        newTimeScalarInfo.Delay = delay;
        newTimeScalarInfo.Duration = duration;

        // A callback without a safety object is warned about and discarded, but the scalar is
        // still added.
        if(callBackMethod != null && callBackSafteyObject == null) {
            Debug.LogWarning("Saftey object must be non-null if specifiying callbackMethod");
        }
        
        if(callBackMethod != null && callBackSafteyObject != null) {
            SFTimerEvent newTimerEvent = new SFTimerEvent();
            newTimerEvent.CallbackMethod = callBackMethod;
            newTimerEvent.CallBackObject = callBackSafteyObject;
            newTimerEvent.TimeType = SFTimeType.Real;

            newTimeScalarInfo.OnEndTimerEvent = newTimerEvent;
        }

        timeScalarInfos.Add(newTimeScalarInfo);
    }

    public bool IsGoingToFadeToPause()
    {
        return goToPauseTimeScalarInfo != null;
    }

    /// <summary>
    /// Removes the pending fade so its expiry can no longer pause the game; it logs a warning when
    /// no fade is pending.
    /// </summary>
    public void CancelToFadeToPause()
    {
        if(goToPauseTimeScalarInfo != null) {
            timeScalarInfos.Remove(goToPauseTimeScalarInfo);
            goToPauseTimeScalarInfo = null;
        }
        else {
            SFDebug.LogWarning("can;t!");
        }
    }

    /// <summary>
    /// Fades from 1 to 0 over duration real seconds with no delay; when it expires,
    /// UpdateTimeScalarInfos pauses the game. It replaces the tracked fade reference.
    /// </summary>
    public void AddFadeToZeroTimeScalar(float duration)
    {
        goToPauseTimeScalarInfo = new SFTimeScalarInfoFadeable();
        goToPauseTimeScalarInfo.StartTime = realTime;
        goToPauseTimeScalarInfo.Duration = duration;
        goToPauseTimeScalarInfo.TimeScalar = 1;
        goToPauseTimeScalarInfo.EndTimeScalar = 0;
        timeScalarInfos.Add(goToPauseTimeScalarInfo);
    }
    
    public void ReturnFromFadeToZero(float duration, float delay = 0)
    {
        // Unpauses with audio first, so the fade back starts from a running game.
        if(Paused)
            SwitchPaused(true);

        // The clamped lerp holds the scale at 0 through the delay, then rises to 1. Once it
        // expires it is removed and the neutral 1 takes over.
        SFTimeScalarInfoFadeable returnScalarInfo = new SFTimeScalarInfoFadeable();
        returnScalarInfo.StartTime = realTime;
        returnScalarInfo.TimeScalar = 0;
        returnScalarInfo.Delay = delay;
        returnScalarInfo.EndTimeScalar = 1;
        returnScalarInfo.Duration = duration;

        timeScalarInfos.Add(returnScalarInfo);
    }
#endregion

    public static float FrameRateIndependentLerpValue(float lerpValueIn, SFTimeType timeType = SFTimeType.Gameplay)
    {
        return FrameRateIndependentLerpValue(lerpValueIn, SFTime.deltaTime(timeType));
    }

    public static float FrameRateIndependentLerpValue(float lerpValueIn, float deltaTime)
    {
        // Scales a per-frame lerp by frames elapsed at 60 fps, with the factor kept to 1..6 and
        // the result to 0.01..0.9. Example: 0.1 at a delta of 0.0333 gives 0.2; at a delta of
        // 0.008 it stays 0.1.
        return Mathf.Clamp(lerpValueIn * Mathf.Clamp(deltaTime / 0.016666668f, 1.0f, 6.0f), 0.01f, 0.9f);
    }

    #region caching yieldinstructions
    /// <summary>
    /// Parallel lists: index i pairs a duration key with its instruction.
    /// </summary>
    private static List<int> _cachedYieldInstructionsDurationInMilliseconds;
    private static List<YieldInstruction> _cachedYieldInstructions;

    public static YieldInstruction WaitForSeconds(float duration, bool setupForQuickReretreival = true)
    {
        if(_cachedYieldInstructions == null || _cachedYieldInstructionsDurationInMilliseconds == null) {
            _cachedYieldInstructionsDurationInMilliseconds = new List<int>(100);
            _cachedYieldInstructions = new List<YieldInstruction>(100);
        }

        // The key is whole milliseconds truncated, so 0.0105 s and 0.0109 s both map to 10 and
        // share the instruction made for whichever came first.
        int durationInMilliseconds = (int)(duration * 1000.0f);

        // Searched from the end, where recently used entries sit.
        for(int i = _cachedYieldInstructions.Count - 1; i >= 0; --i) {
            if(_cachedYieldInstructionsDurationInMilliseconds[i] == durationInMilliseconds) {
                YieldInstruction instructionOut =  _cachedYieldInstructions[i];
                // The same Swap is applied to both lists, so key and instruction stay paired at
                // each index.
                if(setupForQuickReretreival && i != (_cachedYieldInstructions.Count - 1)) {
                    _cachedYieldInstructions.Swap(i, _cachedYieldInstructions.Count - 1);
                    _cachedYieldInstructionsDurationInMilliseconds.Swap(i, _cachedYieldInstructions.Count - 1);
                }
                return instructionOut;
            }
        }

        // Each new millisecond value adds an entry that stays cached.
        YieldInstruction newInstruction = new WaitForSeconds(duration);
        _cachedYieldInstructionsDurationInMilliseconds.Add(durationInMilliseconds);
        _cachedYieldInstructions.Add(newInstruction);

        return newInstruction;
    }

    private static YieldInstruction _cachedWaitForEndOfFrame;

    public static YieldInstruction WaitForEndOfFrame()
    {
        // Created once and handed to every caller.
        if(_cachedWaitForEndOfFrame == null) {
            _cachedWaitForEndOfFrame = new WaitForEndOfFrame();
        }

        return _cachedWaitForEndOfFrame;
    }
    #endregion

    private Stopwatch stopWatch;
    
    /// <summary>
    /// Times the action between the two calls below.
    /// </summary>
    public void RunAndProfileAction(Action action, string description)
    {
        BeginProfilerTiming();
        action();
        EndProfilerTiming(description);
    }
    
    public void BeginProfilerTiming()
    {
        if(stopWatch == null) {
            stopWatch = new Stopwatch();
        }

        if(stopWatch.IsRunning) {
            UnityEngine.Debug.LogWarning("BeginProfilerTiming called when stopwatch already running, will reset...");
            // A stopwatch already running is stopped and reset through EndProfilerTiming before it
            // restarts.
            EndProfilerTiming("Unknown, from accidental BeginProfilerTiming call");
        }
                
        stopWatch.Start();
    }
    
    public void EndProfilerTiming(string descriptionString)
    {
        // Stops and resets, so the next BeginProfilerTiming starts from zero; it only logs if the
        // stopwatch was absent or idle.
        if(stopWatch != null && stopWatch.IsRunning) {
            stopWatch.Stop();
            stopWatch.Reset();
        }
        else {
            UnityEngine.Debug.Log("[SFProfiler]: Stopwatch null or not running! Stopwatch: " + stopWatch);
        }
    }
}
