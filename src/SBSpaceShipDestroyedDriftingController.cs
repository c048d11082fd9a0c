/*
 * Computes an extra position and rotation offset for the ship while it drifts after destruction
 * and while it returns from that drift. BallExplosionHappenedAt picks the drift vectors; without
 * it they stay zero and the drift adds nothing. BeginDestroyedDrift starts a scalable clock that
 * Update advances and slows, and the Local*For* methods add vector times clock to the caller's
 * pose. BeginRecoverFromDrift freezes the current offset and fades it out over a duration, and
 * EndDestroyedDrift stops both effects.
 */
using UnityEngine;

/// <summary>
/// Is a child of the SBPaddleSpaceShipController, to add destroyed effects without involving them in logic of the SBPaddleSpaceShipController class
/// </summary>
public class SBSpaceShipDestroyedDriftingController {

	const float ROTATION_TIME_MULTIPLIER = 0.75f;
	const float POSITION_TIME_MULTIPLIER = 1.25f;

	/// <summary>
	/// Created only in BeginDestroyedDrift. CurrentDriftTimeValue is reached only while
	/// performDestroyedDrift is set, so the clock exists whenever it is read.
	/// </summary>
	SFIndependentScalableTimeValue driftTimeValue;
	bool performDestroyedDrift;
	Vector3 destroyedDriftTranslationVector;
	Vector3 destroyedDriftRotationVector;

	bool performDestroyedDriftRecover;
	float destroyedDriftRecoverDuration;
	float destroyedDriftRecoverTime;
	Vector3 destroyedDriftRecoverTranslation;
	Vector3 destroyedDriftRecoverRotation;

	public SBSpaceShipDestroyedDriftingController() {

	}

	/// <summary>
	/// Recovery is checked first and wins over drift. It starts from the input pose plus the offset
	/// frozen at recovery start and eases toward the input pose as elapsed time approaches the
	/// duration.
	/// </summary>
	public Quaternion LocalRotationForRotation(Quaternion localRotationIn, Vector3 currentPosition) {
		if (performDestroyedDriftRecover) {
			float percentage = (SFTime.gameplayTime - destroyedDriftRecoverTime)/destroyedDriftRecoverDuration;
			percentage = SFAnimatedValue.EasedPercentageForValueAndType(percentage, SBEaseType.EaseOutSine);

			Quaternion desiredRotation = Quaternion.Euler(localRotationIn.eulerAngles+destroyedDriftRecoverRotation);
			return Quaternion.Lerp(desiredRotation, localRotationIn, percentage);
		}
		else if (performDestroyedDrift) {
			// The drift offset grows with the clock: with a random factor of 2, the rotation
			// vector is (2, 4, -8), so at clock 1 the added angles are (1.5, 3, -6) degrees.
			return Quaternion.Euler(localRotationIn.eulerAngles+destroyedDriftRotationVector*ROTATION_TIME_MULTIPLIER*CurrentDriftTimeValue());
		}

		return localRotationIn;
	}

	public Vector3 LocalPositionForPosition(Vector3 localPositionIn, Vector3 currentPosition) {
		if (performDestroyedDriftRecover) {
			float percentage = (SFTime.gameplayTime - destroyedDriftRecoverTime)/destroyedDriftRecoverDuration;
			percentage = SFAnimatedValue.EasedPercentageForValueAndType(percentage, SBEaseType.EaseOutSine);

			Vector3 desiredPosition = localPositionIn+destroyedDriftRecoverTranslation;
			return Vector3.Lerp(desiredPosition, localPositionIn, percentage);
		}
		else if (performDestroyedDrift) {
			// With a random factor of 2, the x drift is 0.1, giving an added 0.125 at clock 1.
			return localPositionIn+destroyedDriftTranslationVector*POSITION_TIME_MULTIPLIER*CurrentDriftTimeValue();
		}

		return localPositionIn;
	}

	float CurrentDriftTimeValue() {
		return driftTimeValue.TimeValue();
	}

	/// <summary>
	/// Translation is mostly along x with a small random y, and rotation uses a fixed axis, both
	/// scaled by a random factor of 1.5..3. If the ball missed to the right of the ship, the x
	/// translation and the whole rotation are negated so the drift goes the other way.
	/// </summary>
	public void BallExplosionHappenedAt(Vector3 ballMissPos, Vector3 shipPosition) {
		destroyedDriftTranslationVector = new Vector3(0.05f, SFMath.RandomNegToPos(0.02f), 0f)*SFMath.RandomWithinRange(1.5f, 3f);
		destroyedDriftRotationVector = new Vector3(1f, 2f, -4f)*SFMath.RandomWithinRange(1.5f, 3f);

		bool ballDidMissRight = ballMissPos.x > shipPosition.x;
		if (ballDidMissRight) {
			destroyedDriftTranslationVector.x = -destroyedDriftTranslationVector.x;
			destroyedDriftRotationVector  *= -1f;
		}
	}

	public void BeginDestroyedDrift() {
		performDestroyedDrift = true;
		driftTimeValue = new SFIndependentScalableTimeValue(0.1f);
	}

	/// <summary>
	/// The clock's scalar steps down as the clock passes 2, 3, 4, 5, 6, 8 and 12, so the drift
	/// starts fast and then nearly freezes. The clock keeps advancing after EndDestroyedDrift
	/// because nothing clears it.
	/// </summary>
	public void Update() {
		if (driftTimeValue != null) {
			driftTimeValue.UpdateWithTimeDelta(SFTime.gameplayDeltaTime);

			float timeValue = driftTimeValue.TimeValue();
			if (timeValue > 12f) {
				driftTimeValue.SetTimeScalar(0.0001f, true);
			}
			else if (timeValue > 8f) {
				driftTimeValue.SetTimeScalar(0.001f, true);
			}
			else if (timeValue > 6f) {
				driftTimeValue.SetTimeScalar(0.01f, true);
			}
			else if (timeValue > 5f) {
				driftTimeValue.SetTimeScalar(0.025f, true);
			}
			else if (timeValue > 4f) {
				driftTimeValue.SetTimeScalar(0.1f, true);
			}
			else if (timeValue > 3f) {
				driftTimeValue.SetTimeScalar(0.25f, true);
			}
			else if (timeValue > 2f) {
				driftTimeValue.SetTimeScalar(0.5f, true);
			}
		}


	}

	/// <summary>
	/// Ignored unless drift has started, since the clock would not exist yet.
	/// </summary>
	public void BeginRecoverFromDrift(float duration) {
		if (!performDestroyedDrift) {
			return;
		}

		performDestroyedDriftRecover = true;
		destroyedDriftRecoverDuration = duration;
		destroyedDriftRecoverTime = SFTime.gameplayTime;
		
		float driftTimeValue = CurrentDriftTimeValue();
		destroyedDriftRecoverTranslation = destroyedDriftTranslationVector*driftTimeValue;
		destroyedDriftRecoverRotation = destroyedDriftRotationVector*driftTimeValue;
	}

	public void EndDestroyedDrift() {
		performDestroyedDrift = false;
		performDestroyedDriftRecover = false;
	}

}
