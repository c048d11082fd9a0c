/*
 * Plays the end-of-set animation around a neutrino core. SetupFinalAnimation must store the
 * controllers before BeginFinalAnimation runs. BeginFinalAnimation creates the core under this
 * object, then takes one of two paths. For a normal level it runs a field-boiling phase and then
 * the reveal. For a boss it grows the core from the boss position and goes straight to the reveal.
 * Every frame, Update pushes fieldConcavity and fieldBoilingStrength into the field wave
 * controller, so the coroutines steer the field just by changing those fields.
 * BeginNeutrinoAbsorbAndFinishSequence later moves the core into the paddle, runs the callback and
 * destroys this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using HOTween = Holoville.HOTween.HOTween;

public class SBGameAreaLevelSetCompleteController : SFUnityAnimatableMonoBehavior
{
	// REFERENCES
	SBGameplayController gameplayController;
	SBMainCameraController cameraController;
	SBNeutrinoCoreController NeutrinoCore;

	/// <summary>
	/// Read every frame by Update; a value of zero makes Update skip that field effect entirely.
	/// </summary>
	public float fieldConcavity;
	public float fieldBoilingStrength;

	/// <summary>
	/// These defaults hold until SetPhase1ToPercentage overwrites them during the first phase.
	/// </summary>
	float fieldBoilingSize = 0.2f;
	float fieldPointsPerSecond = 30f;
	bool forceNeutrinoCoreToFollowConcavity;
	/// <summary>
	/// Set only on the boss path, where it lengthens the reveal by 1.5 seconds.
	/// </summary>
	bool isForBoss;

	// ---------------------------------------
	// INIT
	// ---------------------------------------

	public SBGameplayContext GameplayContext
	{
		get
		{
			return gameplayController.CurrentContext;
		}
	}

	public SBGameInstanceContext GameInstanceContext { get; private set; }

	public bool IsPulsarNeutronCore { get; private set; }

	// ---------------------------------------
	// UPDATE
	// ---------------------------------------
	public override void Update()
	{
		base.Update();

		if (GameplayContext != null)
		{
			if (fieldConcavity != 0)
			{
				// The second argument is a quarter of width plus depth, e.g. width 8 and depth 12
				// give 5.
				GameplayContext.GameAreaController.FieldWaveController.ApplyConcavityOfStrength(fieldConcavity, (GameplayContext.GameAreaController.FieldWidth + GameplayContext.GameAreaController.FieldDepth) / 4);
			}

			if (fieldBoilingStrength != 0)
			{
				// Carries the fractional part as a probability so the average rate holds at any
				// frame rate. For example, 30 points per second at a 0.05 s delta gives 1.5: one
				// point, plus a 50% chance of a second.
				float pointsToAdd = fieldPointsPerSecond * SFTime.gameplayDeltaTime;

				int iterations = (int)pointsToAdd;
				float chanceOfExtra = pointsToAdd - iterations;
				if (SFMath.Random0to1() < chanceOfExtra)
				{
					iterations++;
				}

				for (int i = 0; i < iterations; i++)
				{
					// Magnitude falls between half and full strength, with a random sign, so the
					// field both rises and dips.
					float pointDepth = SFMath.RandomWithinRange(fieldBoilingStrength / 2, fieldBoilingStrength) * SFMath.Random1OrNeg1();
					GameplayContext.GameAreaController.FieldWaveController.AddPointDepth(new Vector2(SFMath.RandomNegToPos(GameplayContext.GameAreaController.FieldWidth * fieldBoilingSize), SFMath.RandomNegToPos(GameplayContext.GameAreaController.FieldDepth * fieldBoilingSize)), pointDepth);
				}
			}
		}

		if (forceNeutrinoCoreToFollowConcavity && NeutrinoCore != null)
		{
			// Sinks the core by the concavity, so it rides the dip in the field.
			NeutrinoCore.transform.localPosition = new Vector3(0, -fieldConcavity, 0);
		}
	}

	// ---------------------------------------
	// SETUP
	// ---------------------------------------
	public void SetupFinalAnimation(SBGameplayController gameplayControllerIn, SBGameInstanceContext gameInstanceContext, SBMainCameraController mainCameraController)
	{
		gameplayController = gameplayControllerIn;
		GameInstanceContext = gameInstanceContext;
		cameraController = mainCameraController;
	}

	// ---------------------------------------
	// BEGIN
	// ---------------------------------------
	public void BeginFinalAnimation(bool isRepeatedLocationOrChallenge, SBBossController bossController = null)
	{
		// Ends player input and moves the paddle and camera to zero over 1 second before the core
		// appears.
		GameplayContext.GameAreaController.EndGameplayInputAndMovePaddleAndCamToZero(1f);

		// Setup Neutrons

		NeutrinoCore = SBObjectCache.SharedInstance.NewNeutrinoCoreController();

		// SetupForPulsar must already have been called for this to take effect.
		if (IsPulsarNeutronCore)
		{
			NeutrinoCore.SetupForPulsar();
		}

		if (isRepeatedLocationOrChallenge)
		{
			NeutrinoCore.SetupAsAlreadyCollected();
		}

		// Parenting at zero makes the later localPosition tween relative to this object.
		SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(NeutrinoCore.gameObject, gameObject);

		if (bossController == null) // User just beat last level in a stage
		{
			StartCoroutine(BeginFieldExplodeIntoNeutronCoreSequence());
		}
		else // User is beating the boss
		{
			isForBoss = true;

			// Position and scale down so we can do a noticable scale up
			NeutrinoCore.transform.position = bossController.transform.position;
			// Applies the 0.05 size at once, so the core is small before the animated value starts
			// growing it to full size.
			ScaleUpNeutronCoreSize(0.05f);
			AddAnimatedValue(new SFAnimatedValueDelegated(startVal: 0.05f, endVal: 1, duration: 0.75f, easeType: SBEaseType.EaseInCubic, didUpdateToValueDelegateMethodIn: ScaleUpNeutronCoreSize), false);

			StartCoroutine(BeginNeutronCoreFinalRevealSequence());
		}
	}

	// ---------------------------------------
	// PHASE 1
	// ---------------------------------------

	IEnumerator BeginFieldExplodeIntoNeutronCoreSequence()
	{
		// The timeline is 1 s of idle, then a 3 s ramp. The blocks twist in over the last 0.5 s of
		// that ramp, and only then does the level end and the reveal begin.
		yield return SFTimeController.WaitForSeconds(1f);

		forceNeutrinoCoreToFollowConcavity = false;

		float phaseDuration = 3;

		// Begin Field Boiling at low speed
		SetPhase1ToPercentage(0);

		NeutrinoCore.ReflectorEmitter.Play();

		// Drives SetPhase1ToPercentage linearly from 0 to 1 over the phase.
		AddAnimatedValue(new SFAnimatedValueDelegated(0, 1, phaseDuration, SBEaseType.Linear, SetPhase1ToPercentage), false);

		float blockTwistInAnimationDuration = phaseDuration / 6;

		yield return SFTimeController.WaitForSeconds(phaseDuration - blockTwistInAnimationDuration);

		// Block Explode in
		GameplayContext.GameAreaController.PerformFieldGameObjectsOnlyTwistIn(blockTwistInAnimationDuration);

		yield return SFTimeController.WaitForSeconds(blockTwistInAnimationDuration);

		GameplayContext.GameAreaController.EndLevel(true, true, SBGameAreaCompleteAnimationType.NeutrinoCoreExplosion, false, false);

		StartCoroutine(BeginNeutronCoreFinalRevealSequence());
	}

	IEnumerator BeginNeutronCoreFinalRevealSequence()
	{
		// Hide the sparks (we wait because the core reveal aura blocks background visibility for a second)

		NeutrinoCore.ReflectorEmitter.gameObject.SetActive(false);

		NeutrinoCore.BeginMainEmission();
		NeutrinoCore.PointLight.gameObject.SetActive(true);
		NeutrinoCore.PlayInitialCoreReveal();

		// Stop the field
		forceNeutrinoCoreToFollowConcavity = false;
		// With both values at zero, Update stops altering the field.
		fieldConcavity = 0;
		fieldBoilingStrength = 0;

		float phaseDuration = 2.5f;

		// The camera receives the base 2.5 s before the boss extension is added.
		cameraController.WillRevealNeutronCore(phaseDuration);

		// In boss mode the phase is 4 s: bloom fades over 0.8 s, droning ramps over 2 s,
		// recordings stop at 2 s and the menu is signalled at 2.68 s. Otherwise these times are
		// 0.5, 1.25, 1.25 and 1.675 s.
		if (isForBoss)
		{
			phaseDuration += 1.5f;
		}

		AddAnimatedValue(new SFAnimatedValueDelegated(startVal: 2, endVal: 0, duration: phaseDuration / 5, easeType: SBEaseType.Linear, didUpdateToValueDelegateMethodIn: cameraController.SetBloomIntensity));
		AddAnimatedValue(new SFAnimatedValueDelegated(phaseDuration / 2, NeutrinoCore.SetDroningEffectToPercentage));

		// Force finish recordings so that the replay kit xml will be valid and we can enable the playback screen
		PerformMethodAfterDelay(FinishAnyReplayKitRecordings, phaseDuration * 0.5f, false);

		// Show the Playback and Share screens and animate them
		// Important we show playback screen first, before we start sliding in the options menu

		PerformMethodAfterDelay(gameplayController.LevelSetCompleteAnimatorReadyForMenu, phaseDuration * 0.67f, false);

		// The pulsar core ends higher and farther back than the normal core.
		Vector3 targetEndPos = IsPulsarNeutronCore ? new Vector3(0, 3.74f, -5.56f) : new Vector3(0, 1, -4);
		HOTween.To(NeutrinoCore.transform, phaseDuration, new Holoville.HOTween.TweenParms().Prop("localPosition", targetEndPos).Ease(Holoville.HOTween.EaseType.Linear));

		float slowMoDelay = 0.17f;
		float slowMoDuration = 0.115f;

		yield return SFTimeController.WaitForSeconds(slowMoDelay);

		// Time runs at 10% for the short slow-motion beat, then returns to normal speed.
		SFEngineController.SharedInstance.TimeScalar = 0.1f;

		yield return SFTimeController.WaitForSeconds(slowMoDuration);

		SFEngineController.SharedInstance.TimeScalar = 1f;
		NeutrinoCore.SetDroningEffectToPercentage(1);

		NeutrinoCore.PrepForDisablingIfNeeded();

		// Waits out the rest of the phase, so the total wait matches phaseDuration.
		yield return SFTimeController.WaitForSeconds((phaseDuration - (slowMoDelay + slowMoDuration)));

		NeutrinoCore.SetDroningEffectToPercentage(1);

		// Guards against the context or area controller being gone by the time the wait ends.
		if (GameplayContext != null && GameplayContext.GameAreaController != null)
		{
			GameplayContext.GameAreaController.EndLevel(true, true, SBGameAreaCompleteAnimationType.None);
		}
	}

	void FinishAnyReplayKitRecordings()
	{
		// Check that Rec is running so we don't every break anything with these calls
		if (Vellelix.iOS.ReplayKit.replayKitAvailableOnDevice &&
		    Vellelix.iOS.ReplayKit.isRecording &&
		    !Vellelix.iOS.ReplayKit.broadcastingIsActive)
		{
			// Only reached while a non-broadcast recording is running on a device that supports
			// it.
			Vellelix.iOS.ReplayKitManager.SharedInstance.StopNonBroadcastRecordings();
		}
	}

	// ---------------------------------------
	// CLEANUP
	// ---------------------------------------

	public void BeginNeutrinoAbsorbAndFinishSequence(SFUnityNoParameterMethod callback)
	{
		StartCoroutine(_BeginNeutrinoAbsorbAndFinishSequence(callback));
	}

	IEnumerator _BeginNeutrinoAbsorbAndFinishSequence(SFUnityNoParameterMethod callback)
	{
		float absorbDuration = NeutrinoCore.BeginAbsorbsionToPaddle(GameInstanceContext.PlayerPaddleController);

		NeutrinoCore.PlayCoreExplodeToAbsorb();

		// The final absorb starts 0.2 s before the absorb reported by the core finishes.
		yield return SFTimeController.WaitForSeconds(absorbDuration - 0.2f);

		NeutrinoCore.PlayFinalAbsorb();

		yield return SFTimeController.WaitForSeconds(0.45f);

		// The callback fires 0.25 s after the absorb ends. Core cleanup follows 0.75 s later, and
		// this object is destroyed after a further 0.25 s.
		callback.Invoke();

		yield return SFTimeController.WaitForSeconds(0.75f);

		NeutrinoCore.CleanupAndDestroyAll();

		DestroyAfterDelay(0.25f);
	}

	void SetPhase1ToPercentage(float percentage)
	{
		// The emitter spreads in x and z from 0 to 1.5 and stays flat in y.
		NeutrinoCore.ReflectorEmitter.transform.localScale = new Vector3(percentage * 1.5f, 0, percentage * 1.5f);

		NeutrinoCore.ReflectorEmitter.startSize = 0.2f + percentage * 0.8f;

		NeutrinoCore.SetBoilRampUpToPercentage(percentage);

		// At 0.5 this gives strength 2.5, boil size 0.175 and 65 points per second; at 1 it gives
		// 5, 0.25 and 100.
		fieldBoilingStrength = percentage * 5;
		fieldBoilingSize = 0.1f + percentage * 0.15f;
		fieldPointsPerSecond = 30 + percentage * 70;
	}

	/// <summary>
	/// Receives 0.05 to 1 from the boss-path animated value and scales the core's particle settings
	/// together.
	/// </summary>
	void ScaleUpNeutronCoreSize(float percentage)
	{
		NeutrinoCore.SetStartSizesToPercentage(percentage);
		NeutrinoCore.SetStartLifetimeRatesToPercentage(percentage);
		NeutrinoCore.SetStartSizesToPercentage(percentage);
		NeutrinoCore.SetOribitalDistancePercentage(percentage);
	}

	public void SetupForPulsar()
	{
		IsPulsarNeutronCore = true;
	}

	void SetConcavityTo(float newConcavity)
	{
		fieldConcavity = newConcavity;
	}

	public void SetContentVisibility(bool showContent)
	{
		// Requires BeginFinalAnimation to have created the core first.
		NeutrinoCore.gameObject.SetActive(showContent);
	}
}
