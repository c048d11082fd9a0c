/*
 * Drives the ship model's pose and tint on top of the paddle's movement. Each frame Update
 * advances a destroyed-drift helper. The caller pushes the base pose through
 * UpdateToLocalPositionAndRotation, where that helper may offset it, and feeds movement into
 * UpdateTilt, which smooths the position change into a roll around z plus an idle wobble. Damage
 * tint runs as one pooled animated value at a time, lerping the material from colors cached in
 * Start toward a damage color, so Start must run before any tint call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SBPaddleSpaceShipController : MonoBehaviour {

	const float SMOOTH_TIME_DURATION = 0.1f;
	const float TARGET_FRAMERATE_MAX = 60f;
	const float TARGET_FRAMERATE_MIN = 20f;
	const float FRAMESCALING_SLOW_ADJUSTMENT_MULTIPLIER_AT_TARGET_MAX_FPS = 1.5f;
	const float FRAMESCALING_SLOW_ADJUSTMENT_MULTIPLIER_AT_TARGET_MIN_FPS = 3f;
	const float ROTATION_DEGREES_SECOND = 235f;
	const float CHANGE_DIRECTION_TILT_BONUS_AT_MAX_DEGREES = 0.25f;
	const float INVERSE_LERP_RATE = 2f;

	/// <summary>
	/// Averages recent per-call position deltas over a time window; it is created lazily on the
	/// first UpdateTilt.
	/// </summary>
	SFTimeBasedValueSmoother tiltValueSmoother;
	
	/// <summary>
	/// Extra euler degrees used by SetToZAxisRotation: z is added to the computed roll, while x and
	/// y are added to the current angles. RestoreLevelTransitionTiltDegreesOverDuration eases it
	/// back to zero.
	/// </summary>
	public Vector3 LevelTransitioningTiltDegrees;

	SFAnimatedValueDelegated damageColorAnimator;
	Color startMainColor, startSpecColor;
	float startSpecStrength;

	SBSpaceShipDestroyedDriftingController destroyedDriftController;
	/// <summary>
	/// Ramps between 0 and 1 by deltaTime on each UpdateTilt call, so the wobble fades in or out
	/// once the summed deltaTime reaches 1 after a paddle state change.
	/// </summary>
	float driftByPaddleStateMultiplier;

	public float LastPositionDeltaAverage {get; private set;}

	// Use this for initialization
	void Start () {
		destroyedDriftController = new SBSpaceShipDestroyedDriftingController();

		// Cached so UpdateDamageColorToPercentage can lerp from them; percentage 0 restores
		// exactly these values.
		startMainColor = GetComponent<Renderer>().material.color;
		startSpecColor = GetComponent<Renderer>().material.GetColor("_SpecColor");
		startSpecStrength = GetComponent<Renderer>().material.GetFloat("_Shininess");
	}
	
	// Update is called once per frame
	void Update () {
		if (destroyedDriftController != null) {
			destroyedDriftController.Update();
		}
	}

	/// <summary>
	/// While destroyed drift or its recovery runs, the helper takes the base pose and the current
	/// local position and returns an offset pose; otherwise the input passes through unchanged.
	/// </summary>
	public void UpdateToLocalPositionAndRotation(Vector3 localPosition, Quaternion localRotation) {
		if (destroyedDriftController != null) {
			localPosition = destroyedDriftController.LocalPositionForPosition(localPosition, transform.localPosition);
			localRotation = destroyedDriftController.LocalRotationForRotation(localRotation, transform.localPosition);
		}

		transform.localPosition = localPosition;
		transform.localRotation = localRotation;
	}

	bool PaddleStateUsesDrift(SBPaddleState paddleState) {
		return paddleState == SBPaddleState.GameAreaActive || 
				paddleState == SBPaddleState.MainMenuWaiting || 
				paddleState == SBPaddleState.TransitioningToMainMenuWaiting;
	}

	/// <summary>
	/// The smoother window is scaled by the global time scalar. The delta since the previous
	/// position is added under the gameplay timestamp, and the window average becomes tiltStrength;
	/// for example, an average delta of 0.01 at timeScale 1 gives 0.4. Wobble strength shrinks as
	/// the magnitude of tiltStrength approaches 1.
	/// </summary>
	public void UpdateTilt(float targetPosValue, float prevPosValue, float deltaTime, SBPaddleState paddleState, SBPaddleMovementInputType movementInputType) {
		if (tiltValueSmoother == null) {
			tiltValueSmoother = new SFTimeBasedValueSmoother();
		}
		tiltValueSmoother.TimeDuration = SMOOTH_TIME_DURATION * SFTimeController.SharedInstance.TimeScalar;

		float timeValue = SFTime.gameplayTime;
		float positionDelta = targetPosValue - prevPosValue;

		tiltValueSmoother.UpdateWithNewTimeStamp(timeValue);
		tiltValueSmoother.AddNewValueWithTimeStamp(positionDelta, timeValue);
		float positionDeltaAverage = tiltValueSmoother.DurationAverageValue();

		LastPositionDeltaAverage = positionDeltaAverage;


		float tiltStrength = positionDeltaAverage * 40f * Time.timeScale;

		if (PaddleStateUsesDrift(paddleState)) {
			driftByPaddleStateMultiplier = Mathf.Clamp01(driftByPaddleStateMultiplier + deltaTime);
		}
		else {
			driftByPaddleStateMultiplier = Mathf.Clamp01(driftByPaddleStateMultiplier - deltaTime);
		}

		float driftStrength = (1f-Mathf.Abs(tiltStrength)) * driftByPaddleStateMultiplier;

		// Menu states also use drift, but with three quarters of the wobble.
		if (paddleState == SBPaddleState.MainMenuWaiting || paddleState == SBPaddleState.TransitioningToMainMenuWaiting) {
			driftStrength *= 0.75f;
		}

		TiltWithStrength(tiltStrength, driftStrength, LevelTransitioningTiltDegrees, deltaTime, timeValue, movementInputType);
	}

	/// <summary>
	/// frameratePercentage is 0 at 60 fps or more and 1 at 20 fps or less, so the per-step cap
	/// maxStrength grows on slow frames; at 60 fps with timeDelta 1/60 it is 1.5. A tiltStrength of
	/// 0.4 becomes 0.6, so shiftTilt is 235*(1/60)*0.6, about 2.35 degrees.
	/// </summary>
	void TiltWithStrength(float tiltStrength, float driftStrength, Vector3 adjustmentDegrees, float timeDelta, float timeValue, SBPaddleMovementInputType movementInputType) {
		float frameratePercentage = Mathf.InverseLerp(TARGET_FRAMERATE_MAX, TARGET_FRAMERATE_MIN, SFTime.gameplaySafeFramerate);

		const float deltaAdjustMultiplier = 60f;
		float deltaAdjustSlowMode = Mathf.Lerp(FRAMESCALING_SLOW_ADJUSTMENT_MULTIPLIER_AT_TARGET_MAX_FPS, FRAMESCALING_SLOW_ADJUSTMENT_MULTIPLIER_AT_TARGET_MIN_FPS, frameratePercentage) * timeDelta * deltaAdjustMultiplier;
		
		float maxStrength = 1f * deltaAdjustSlowMode;

		tiltStrength *= maxStrength;
		tiltStrength = Mathf.Clamp(tiltStrength, -maxStrength, maxStrength);

		float shiftTilt = ROTATION_DEGREES_SECOND * timeDelta * tiltStrength;

		// Progress toward the new angle is damped by how close the roll already is to the 17
		// degree limit, so at 8.5 degrees lerpAmount is 0.5. Reversing direction skips this
		// damping and adds up to 25 percent extra shift at the limit.
		const float maxDegrees = 17f;
		float percentReachedMaxDegrees = Mathf.Abs(lastZAngle) / maxDegrees;
		float lerpAmount = 1f-percentReachedMaxDegrees;

		if ((tiltStrength < 0 && lastZAngle > 0) || (tiltStrength > 0 && lastZAngle < 0)) {
			lerpAmount = 1f;
			shiftTilt += shiftTilt*CHANGE_DIRECTION_TILT_BONUS_AT_MAX_DEGREES*percentReachedMaxDegrees;
		}

		float desiredValue = lastZAngle + shiftTilt;
		float lerpPercentage = Mathf.Lerp(lastZAngle, desiredValue, lerpAmount);

		// finalValue blends two targets, weighted by the magnitude of tiltStrength, which
		// Mathf.Lerp clamps to 1. One target eases the roll back toward zero by timeDelta*2 of the
		// remaining angle, and the other is the tilted angle. With no movement, the ship therefore
		// levels out.
		float reverseDesiredValue = Mathf.LerpAngle(lastZAngle, 0, timeDelta*INVERSE_LERP_RATE);
		float finalValue = Mathf.Lerp(reverseDesiredValue, lerpPercentage, Mathf.Abs(tiltStrength));

		finalValue = Mathf.Clamp(finalValue, -maxDegrees, maxDegrees);

		// The wobble is added after clamping, so the applied roll can exceed 17 degrees by the
		// wobble amount. lastZAngle keeps only the clamped, un-negated roll for the next step.
		SetHorizontalShift(DriftWaitShiftValue(timeValue)*driftStrength);
		SetToZAxisRotation( -finalValue+DriftWaitRotationValue(timeValue)*driftStrength, adjustmentDegrees); 

		lastZAngle = finalValue;
	}

	/// <summary>
	/// Wobble tuning: the time scalars set the speed of each oscillation, and the amplitudes set
	/// its peak-to-peak size.
	/// </summary>
	float DriftWaitTiltTimeScalar = 1f;
	float DriftWaitShiftTimeScalar = 1f;
	float DriftWaitShiftAmplitude = 0.07f;
	float DriftWaitTiltAmplitude = 7f;

	/// <summary>
	/// PingPong runs 0 to 1 and back every 2 time units, and the ease maps that to -0.5..0.5, so
	/// the local y offset swings between -0.035 and 0.035. Its input is shifted 0.5 time units
	/// against the rotation wobble.
	/// </summary>
	float DriftWaitShiftValue(float timeValue) {
		return DriftWaitEaseing(-0.5f, 0.5f, Mathf.PingPong((timeValue+0.5f)*DriftWaitShiftTimeScalar, 1.0f))*DriftWaitShiftAmplitude;
	}

	float DriftWaitRotationValue(float timeValue) {
		return DriftWaitEaseing(-0.5f, 0.5f, Mathf.PingPong(timeValue*DriftWaitTiltTimeScalar, 1.0f))*DriftWaitTiltAmplitude;
	}

	/// <summary>
	/// Cosine ease in-out from start to end; with start -0.5 and end 0.5, values 0, 0.5 and 1 give
	/// -0.5, 0 and 0.5.
	/// </summary>
	float DriftWaitEaseing(float start, float end, float value) {
		end -= start;
		return -end / 2.0f * ( Mathf.Cos(Mathf.PI * value / 1.0f) - 1.0f) + start;
	}

	/// <summary>
	/// Writes only local y, overwriting the y that UpdateToLocalPositionAndRotation set.
	/// </summary>
	void SetHorizontalShift(float horShift) {		
		Vector3 v = transform.localPosition;
		v.y = horShift;
		transform.localPosition = v;	
	}

	/// <summary>
	/// The z angle is replaced outright, while nonzero x and y adjustments are added on top of the
	/// current angles.
	/// </summary>
	void SetToZAxisRotation(float baseZAnglesDegrees, Vector3 adjustmentDegrees) {
		Vector3 v = transform.localEulerAngles;

		v.z = baseZAnglesDegrees+adjustmentDegrees.z;

		if (adjustmentDegrees.x != 0) {
			v.x += adjustmentDegrees.x;
		}
		
		if (adjustmentDegrees.y != 0) {
			v.y += adjustmentDegrees.y;
		}
		
		transform.localEulerAngles = v;
	}

	/// <summary>
	/// Clamped roll from the previous TiltWithStrength call, in the un-negated sign used by the
	/// tilt math.
	/// </summary>
	float lastZAngle;

	/// <summary>
	/// The helper is also created here because this can run before Start has built it; the drift
	/// direction comes from where the ball missed.
	/// </summary>
	public void BallExplosionHappenedAt(Vector3 ballMissPos) {
		if (destroyedDriftController == null) {
			destroyedDriftController = new SBSpaceShipDestroyedDriftingController();
		}

		destroyedDriftController.BallExplosionHappenedAt(ballMissPos, transform.localPosition);
	}

	public void BeginDestroyedDrift() {
		if (destroyedDriftController != null) {
			destroyedDriftController.BeginDestroyedDrift();
		}
	}

	public void BeginRecoverFromDrift(float duration) {
		if (destroyedDriftController != null) {
			destroyedDriftController.BeginRecoverFromDrift(duration);
		}
	}

	public void EndDestroyedDrift() {
		if (destroyedDriftController != null) {
			destroyedDriftController.EndDestroyedDrift();
		}
	}

	/// <summary>
	/// Remembered so UpdateDamageColorToPercentage picks the target colors for the latest damage
	/// type.
	/// </summary>
	SBPaddleDamageType lastColorizeDamageType;
	#region Damage/Normal Color Animation
	/// <summary>
	/// Only one tint animation runs at a time: any previous one is snapped to its end, unregistered
	/// and recycled first. BallMiss starts at full red and fades out, Death ramps in from a quarter
	/// strength, and CoreAbsorbsion starts at half strength of a blue tint. None restores the start
	/// colors at once without an animator.
	/// </summary>
	public void ColorizeForDamage(SBPaddleDamageType damageType, float duration = 0.5f, float delay = 0f) {
		lastColorizeDamageType = damageType;
		if (damageColorAnimator != null) {
			damageColorAnimator.Complete(false);	//complete just throws the values to the end, so our last animator finishes right away
			DamageColorAnimatorDidFinish();
		}


		if (damageType == SBPaddleDamageType.None) {
			UpdateDamageColorToPercentage(0f);	//keeping track of current color
		}
		else if (damageType == SBPaddleDamageType.BallMiss) {
			damageColorAnimator = SFAnimatedValueDelegated.CachedAnimatedValueDelegated(1f, 0f, duration, SBEaseType.Linear, SFTimeType.Gameplay, UpdateDamageColorToPercentage, DamageColorAnimatorDidFinish);
			SFTimeController.AddAnimatedValue(damageColorAnimator);
		}
		else if (damageType == SBPaddleDamageType.Death) {
			damageColorAnimator = SFAnimatedValueDelegated.CachedAnimatedValueDelegated(0.25f, 1f, duration, SBEaseType.EaseInQuint, SFTimeType.Gameplay, UpdateDamageColorToPercentage, DamageColorAnimatorDidFinish);
			SFTimeController.AddAnimatedValue(damageColorAnimator);
		}
		else if (damageType == SBPaddleDamageType.CoreAbsorbsion) {
			damageColorAnimator = SFAnimatedValueDelegated.CachedAnimatedValueDelegated(0.5f, 0f, duration, SBEaseType.EaseOutCubic, SFTimeType.Gameplay, UpdateDamageColorToPercentage, DamageColorAnimatorDidFinish);
			SFTimeController.AddAnimatedValue(damageColorAnimator);
		}
		else {
			damageColorAnimator = SFAnimatedValueDelegated.CachedAnimatedValueDelegated(1f, 0f, duration, SBEaseType.Linear, SFTimeType.Gameplay, UpdateDamageColorToPercentage, DamageColorAnimatorDidFinish);
			SFTimeController.AddAnimatedValue(damageColorAnimator);
		}
		
		if (delay > 0f) {
			damageColorAnimator.Delay = delay;
		}
	}
	
	/// <summary>
	/// Percentage 0 gives the cached start look and 1 gives the full damage look; for example, 0.5
	/// toward red on a white base gives a main color of (1, 0.5, 0.5).
	/// </summary>
	void UpdateDamageColorToPercentage(float percentage) {

		Color mainColor = (lastColorizeDamageType == SBPaddleDamageType.CoreAbsorbsion) ? new Color(0.2f, 0.4f, 0.7f, 1f) : new Color(1f, 0f, 0f, 1f);
		Color vFXColor = (lastColorizeDamageType == SBPaddleDamageType.CoreAbsorbsion) ? new Color(0.2f, 0.4f, 0.85f, 1f) : new Color(1f, 0.75f, 0.75f, 1f);

		GetComponent<Renderer>().material.color = Color.Lerp(startMainColor, mainColor, percentage);
		GetComponent<Renderer>().material.SetColor("_SpecColor", Color.Lerp(startSpecColor, vFXColor, percentage));	
		GetComponent<Renderer>().material.SetFloat("_Shininess", Mathf.Lerp(startSpecStrength, 0.05f, percentage));	
	}
	
	/// <summary>
	/// Serves both as the animator's finish callback and as a direct call. Clearing the field turns
	/// later calls into no-ops and stops this class from touching a recycled animator.
	/// </summary>
	void DamageColorAnimatorDidFinish() {
		if (damageColorAnimator != null) {
			SFTimeController.RemoveAnimatedValue(damageColorAnimator);
			SFAnimatedValueDelegated.RecycleCachedAnimatedValueDelegated(damageColorAnimator);
			damageColorAnimator = null;
		}
	}
	#endregion

	public void SetToDamagedState(SBShipDamageState damagedState) {
		GetComponent<Renderer>().material.mainTexture = SBObjectCache.SharedInstance.ShipTextureForDamageState(damagedState);
	}

	/// <summary>
	/// Eases LevelTransitioningTiltDegrees to zero on a sine in-out curve over duration, timed with
	/// SFTime.realDeltaTime.
	/// </summary>
	public void RestoreLevelTransitionTiltDegreesOverDuration(float duration) {
		StartCoroutine(co_RestoreLevelTransitionTiltDegreesOverDuration(duration));
	}

	IEnumerator co_RestoreLevelTransitionTiltDegreesOverDuration(float duration) {
		float timeRemaining = duration;
		Vector3 startLevelTransitionDegrees = LevelTransitioningTiltDegrees;

		while (timeRemaining > 0f) {
			timeRemaining -= SFTime.realDeltaTime;

			LevelTransitioningTiltDegrees = Vector3.Lerp(startLevelTransitionDegrees, Vector3.zero, SFAnimatedValue.EasedPercentageForValueAndType(1f-(timeRemaining/duration), SBEaseType.EaseInOutSine));

			yield return null;
		}

		// Snaps to exactly zero, because the last step runs past duration, and a zero duration
		// skips the loop entirely.
		LevelTransitioningTiltDegrees = Vector3.zero;
	}

}
