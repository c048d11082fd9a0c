/*
 * Drives one chargeable missile shot from charging through launch to its end. While alive, Update
 * pins the unlaunched shot in front of the owner paddle and feeds totalChargedTime into
 * UpdateToChargeDuration. That method maps charge below ReadyChargeDuration onto emitter rates,
 * flare scale and charge audio, then fires a one-time ready pop and hands later charge to the
 * overcharge phase. Awake must capture the editor emitter values before zeroing them, and Start
 * then rescales them by VisualUpgradeLevel. BeginLaunch, CancelLaunch, DieOut and Explode stop the
 * effects and schedule destruction.
 */
using UnityEngine;

public class SBMissileShotController : SBWeaponShotController, SBChargableWeaponShotController {
	
	#region Editor keys
	public ParticleSystem MainEmitter;
	public ParticleSystem FullSpeedEmitter;
	public ParticleSystem ReadyPopEmitter;
	public ParticleSystem FullSpeedPopEmitter;
	public ParticleSystem LeftDotEmitter;
	public ParticleSystem RightDotEmitter;
	public ParticleSystem ImpactEmitter;
	public ProFlare flareEffect;
	public AudioSource ChargeAudio;
	public AudioSource FullChargeAudio;
	public AudioSource LaunchAudio;
	public AudioSource ExplosionAudio;
	public float chargeStartPitch = 0.5f;
	public float chargeEndPitch = 2.0f;
	public SBEaseType chargeEaseType;
	public bool stopChargeAudioOnFull = true;
	public float chargeAtFullRepeatDelay = 0.25f;
	public float rotationRadius = 1.82f;
	public float chargeModulateStartPitch = 1.5f;
	public float chargeModulateSpeed = 1.0f;
	private GameObject leftDotRotator;
	private GameObject rightDotRotator;
	#endregion
	
	#region Public Vars
	public SBMissileFireModel MissileShotModel { get; set;}
	public SBPaddleController OwnerPaddle { get; set; }
	
	public bool TestEmitters = false;
	public bool ForceReset = false;
	#endregion
	
	#region Private Vars
	private float totalChargedTime = 0f;
	private bool havePoppedReady = false;
	private bool havePoppedFullSpeed = false;
	
	/// <summary>
	/// Full-strength emitter values captured in Awake from the configured emitters; every
	/// begin-phase setting is a fraction of these.
	/// </summary>
	private float mainEmitterFullEmissionRate = 0.0f;
	private float mainEmitterFullEmissionSize = 0.0f;
	private float mainEmitterFullEmissionSpeed = 0.0f;
	private float dotEmitterFullEmissionRate = 0.0f;
	private float modulateStartTime;
	#endregion
	
	#region SBChargableWeaponShotController
	public Vector3 LaunchDirection {get;set;}
	private bool hasBeenCanceled = false;
	
	/// <summary>
	/// Becomes true once CancelLaunch has run or the base hasEnded flag is set.
	/// </summary>
	public bool IsFinished {
		get {
			return hasBeenCanceled || hasEnded;
		}
	}
	#endregion
	
	public override SBGameplayObjectType GameplayObjectType {
		get {return SBGameplayObjectType.MissileFire;}
	}
	
	public override bool IsFromBall() {
		return MissileShotModel != null ? MissileShotModel.IsFromBall : false;
	}
	
	private void Awake() {
		// The capture runs only while the stored rate is still zero. A ForceReset that reaches
		// Awake again skips it, logs the warning, and still zeroes the emitters below.
		if(mainEmitterFullEmissionRate == 0.0f && MainEmitter != null && LeftDotEmitter != null) {
			mainEmitterFullEmissionRate = MainEmitter.GetEmissionRateSF();
			mainEmitterFullEmissionSize = MainEmitter.startSize;
			mainEmitterFullEmissionSpeed = MainEmitter.startSpeed;
			dotEmitterFullEmissionRate = LeftDotEmitter.GetEmissionRateSF();
		} else {
			Debug.LogWarning("Unexpected state in SBMissileShotController.Awake()!");
		}
		
		if(ReadyPopEmitter != null && ImpactEmitter != null) {
			ImpactEmitter.loop = false;
			ReadyPopEmitter.loop = false;
		}
		totalChargedTime = 0;
		if(MainEmitter != null) {
			MainEmitter.SetEmissionRateSF(0.0f);
		}
		if(FullSpeedEmitter != null) {
			FullSpeedEmitter.SetEmissionRateSF(0.0f);
		}
		if(GetComponent<Collider>() != null) {
			GetComponent<Collider>().enabled = false;
		}
		// MissileShotModel may still be unset this early, which is why SetAudioChargeToPercentage
		// checks it for null.
		SetAudioChargeToPercentage(0.0f);
	}
	
	// Use this for initialization
	private void Start () {
		if(MissileShotModel == null) {
			MissileShotModel = SBMissileFireModel.DefaultEnemyModel(0.25f);
			Debug.LogWarning("No MissileShotModel on SBMissileShotController.Start()");
		}
		if(mainEmitterFullEmissionRate == 0.0f) {
			Debug.LogWarning("main Emitter rates haven't been set yet!");
		}
		// Size and speed are overwritten with fixed values, while impact, dot rate and
		// rotationRadius are multiplied. Each level therefore scales the editor values once, e.g.
		// level 2 turns a radius of 1.82 into 3.185.
		if(MissileShotModel.VisualUpgradeLevel == 1) {
			mainEmitterFullEmissionSize = 0.6f;
			mainEmitterFullEmissionSpeed = -3.4f;
			ReadyPopEmitter.transform.localScale = Vector3.one*1.5f;
			ReadyPopEmitter.startSize = 0.8f;
			ReadyPopEmitter.startSpeed = -5.0f;
			ImpactEmitter.startSize *= 1.5f;
			ImpactEmitter.startSpeed *= 1.5f;
			ImpactEmitter.startLifetime *= 1.25f;
			ImpactEmitter.maxParticles *= 2;
			dotEmitterFullEmissionRate *= 1.5f;
			rotationRadius *= 1.5f;
			
		} else if(MissileShotModel.VisualUpgradeLevel == 2) {
			mainEmitterFullEmissionSize = 0.7f;
			mainEmitterFullEmissionSpeed = -4.5f;
			ReadyPopEmitter.transform.localScale = Vector3.one*2f;
			ReadyPopEmitter.startSize = 0.9f;
			ReadyPopEmitter.startSpeed = -5.5f;
			ImpactEmitter.startSize *= 1.75f;
			ImpactEmitter.startSpeed *= 1.75f;
			ImpactEmitter.startLifetime *= 1.375f;
			ImpactEmitter.maxParticles *= 3;
			dotEmitterFullEmissionRate *= 1.75f;
			rotationRadius *= 1.75f;
		} else if(MissileShotModel.VisualUpgradeLevel >= 3) {
			mainEmitterFullEmissionSize = 0.8f;
			mainEmitterFullEmissionSpeed = -5.0f;
			ReadyPopEmitter.transform.localScale = Vector3.one*2f;
			ReadyPopEmitter.startSize = 1.16f;
			ReadyPopEmitter.startSpeed = -6.0f;
			ImpactEmitter.startSize *= 2.25f;
			ImpactEmitter.startSpeed *= 2.5f;
			ImpactEmitter.startLifetime *= 1.5f;
			ImpactEmitter.maxParticles *= 4;
			dotEmitterFullEmissionRate *= 2.0f;
			rotationRadius *= 2.0f;
		}
		
		// Mortars keep the ready pop looping as a steady effect, and UpdateToChargeDuration never
		// calls Play on it for them.
		if(MissileShotModel.MissileType == SBMissileFireType.EnemyMortar && ReadyPopEmitter != null) {
			ReadyPopEmitter.loop = true;
			ReadyPopEmitter.MultiplyEmissionRateSF(2.0f);
			ReadyPopEmitter.startSize = 0.2f;
			ReadyPopEmitter.startSpeed = 0;
		}
		
		if(flareEffect != null) {
			flareEffect.GlobalScale = 0f;
		}
	}
	
	public bool ShouldBeCanceled() {
		return false;
	}
	
	public bool IsAtChargeToLaunch() {
		return totalChargedTime >= MissileShotModel.ReadyChargeDuration;
	}
	
	/// <summary>
	/// Example: ReadyChargeDuration 1, FullVelocityChargeDuration 2, ReadyChargeSpeed 10, addition
	/// 6. A charge of 2 gives ratio 0.5 and speed 13, and a charge of 5 clamps to ratio 1 and speed
	/// 16. Below ready the result is 0.
	/// </summary>
	public float LaunchVelocity() {
		if(IsAtChargeToLaunch() == false) {
			return 0;
		}
		float positiveChargeAmount = totalChargedTime - MissileShotModel.ReadyChargeDuration;
		
		if(positiveChargeAmount > 0) {
			float fullChargeRatio = Mathf.Clamp01(positiveChargeAmount/MissileShotModel.FullVelocityChargeDuration);
			float velocityModifier = MissileShotModel.ReadyChargeSpeed + fullChargeRatio*MissileShotModel.FullVelocityChargeSpeedAddition;
			return velocityModifier;
		} else {
			return MissileShotModel.ReadyChargeSpeed;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The flare shrinks by 400 units per second after the end, so a full 100 fades in 0.25
		// seconds.
		if(hasEnded && flareEffect != null) {
			flareEffect.GlobalScale = Mathf.Max(0f, flareEffect.GlobalScale - SFTime.gameplayDeltaTime*400f);
		}
		
		if(ForceReset) {
			ForceReset = false;
			havePoppedReady = false;
			havePoppedFullSpeed = false;
			Awake();
		}
		
		if(TestEmitters) {
			totalChargedTime += SFTime.gameplayDeltaTime;
		}
		if(IsAlive) {
			// Until launch the shot follows the paddle at a fixed offset. Charge visuals keep
			// updating every frame while alive, even after launch.
			if(hasLaunched == false && OwnerPaddle != null) {
				Vector3 paddlePosition = OwnerPaddle.GameAreaPosition();
				paddlePosition.z += 0.65f;
				paddlePosition.y += 0.25f;
				this.transform.localPosition = paddlePosition;
			}
			UpdateToChargeDuration(totalChargedTime);
			UpdateWeaponMovement();
		}
	}
	
	protected override float OutOfBoundsWidthBufferPercentage() {
		// Enemy missiles get the wider out-of-bounds buffer.
		return MissileShotModel.IsEnemyMissile ? 1.5f : 0.5f;
	}
	
	/// <summary>
	/// Hides the pop and dot effects, sets the full begin-phase look, then simulates one second so
	/// the main emitter already appears populated.
	/// </summary>
	public void PrepToSkipChargePhase() {
		ReadyPopEmitter.gameObject.SetActive(false);
		LeftDotEmitter.gameObject.SetActive(false);
		RightDotEmitter.gameObject.SetActive(false);
		SetBeginPhaseChargeToPercentage(1.0f);
		
		if(MainEmitter != null) {
			MainEmitter.Simulate(1.0f);
			MainEmitter.Play();
		}
	}
	
	/// <summary>
	/// The percentage is of ReadyChargeDuration, so 1 means ready and values above 1 enter
	/// overcharge. For example, 1.5 with a ready duration of 2 gives 3.
	/// </summary>
	public void SetChargeDurationPercentage(float chargePercentage) {
		totalChargedTime = chargePercentage * MissileShotModel.ReadyChargeDuration;
	}
	
	/// <summary>
	/// This sets the charge to exactly ReadyChargeDuration even when more has accumulated, so
	/// LaunchVelocity afterwards returns ReadyChargeSpeed.
	/// </summary>
	private void BecomeReadyForLaunch() {
		totalChargedTime = MissileShotModel.ReadyChargeDuration;
		UpdateToChargeDuration(totalChargedTime);
	}
	
	private void UpdateToChargeDuration(float chargeDuration) {
		// Below ready, the charge fraction drives the begin phase. At or past ready, the pop, the
		// begin-phase reset and FullChargeAudio run once, guarded by havePoppedReady, and then the
		// overcharge phase runs every frame.
		if(chargeDuration < MissileShotModel.ReadyChargeDuration) {
			SetBeginPhaseChargeToPercentage(chargeDuration / MissileShotModel.ReadyChargeDuration);
		} else {
			ModulateFullChargeAudio();
			if(havePoppedReady == false) {
				havePoppedReady = true;
				if(MissileShotModel.MissileType != SBMissileFireType.EnemyMortar) {
					ReadyPopEmitter.Play();
				}
				SetBeginPhaseChargeToPercentage(1.0f);
				if(stopChargeAudioOnFull) {
					// Turning loop off lets the current charge clip finish instead of repeating.
					ChargeAudio.loop = false;
				}
				FullChargeAudio.Play();
			}
			SetOverchargePhaseToPercentage(chargeDuration);
		}
	}
	
	private void ModulateFullChargeAudio() {
		SetAudioChargeToPercentage(1.0f);
	}
	
	private void SetAudioChargeToPercentage(float percentage) {
		// Pitch follows the eased percentage between chargeStartPitch and chargeEndPitch. For
		// laser and mortar shots, volume ramps from 0 to 0.6 by 0.001, then follows 0.6 +
		// 0.6·sqrt(p − 0.001). This reaches the clamp of 1 at about p = 0.445; p = 0.25 gives
		// about 0.9.
		ChargeAudio.pitch = Mathf.Lerp(chargeStartPitch, chargeEndPitch, SFAnimatedValue.EasedPercentageForValueAndType(percentage, chargeEaseType));
		if(MissileShotModel != null) {
			if(MissileShotModel.MissileType == SBMissileFireType.EnemyLaser || MissileShotModel.MissileType == SBMissileFireType.EnemyMortar) {
				float breakVolumeUpPoint = 0.001f;
				if(percentage < breakVolumeUpPoint) {
					ChargeAudio.volume = Mathf.Lerp(0f, 0.6f, percentage/breakVolumeUpPoint);
				} else {
					ChargeAudio.volume = Mathf.Clamp01(Mathf.Lerp(0.6f, 1.2f, Mathf.Sqrt(percentage - breakVolumeUpPoint)));
				}
			}
		}
	}
	
	private void SetBeginPhaseChargeToPercentage(float beginChargePercentage) {
		float curvedPercentage = beginChargePercentage;
		
		// The fourth power keeps early charge subtle: 0.5 becomes 0.0625, so the main rate is 0.1
		// + 0.9·0.0625 ≈ 0.156 of full.
		curvedPercentage  = SFMath.Pow(curvedPercentage, 4);			  
		
		MainEmitter.SetEmissionRateSF(0.1f*mainEmitterFullEmissionRate + 0.9f*curvedPercentage*mainEmitterFullEmissionRate);
		MainEmitter.startSize = 0.5f*mainEmitterFullEmissionSize + 0.5f*curvedPercentage*mainEmitterFullEmissionSize;
		MainEmitter.startSpeed = 0.33f*mainEmitterFullEmissionSpeed + 0.67f*curvedPercentage*mainEmitterFullEmissionSpeed;
		
		if(flareEffect != null) {
			flareEffect.GlobalScale = beginChargePercentage*100f;
		}
		
		// The exact test matches only a full begin phase. Overcharge passes values from 0.75 to
		// just under 1, which drives the dots again and pulls the audio back below full.
		if(beginChargePercentage == 1.0f) {
			LeftDotEmitter.SetEmissionRateSF(0f);
			RightDotEmitter.SetEmissionRateSF(0f);
			
			SetAudioChargeToPercentage(1f);
		} else {
			float dotRotationCurvePercentage = curvedPercentage;

			LeftDotEmitter.SetEmissionRateSF(0.25f*dotEmitterFullEmissionRate + 0.75f*curvedPercentage*dotEmitterFullEmissionRate);
			RightDotEmitter.SetEmissionRateSF(LeftDotEmitter.GetEmissionRateSF());
			
			// The rotators are created lazily, once. Each pivot sits at −rotationRadius with its
			// dot at +rotationRadius, so at angle 0 the dot rests on this object's origin. Start
			// must already have scaled rotationRadius, which holds because Update follows Start.
			if(leftDotRotator == null || RightDotEmitter == null) {
				leftDotRotator = new GameObject("LeftDotRotator");
				rightDotRotator = new GameObject("RightDotRotator");
				leftDotRotator.transform.parent = rightDotRotator.transform.parent = this.transform;
				rightDotRotator.transform.localPosition = leftDotRotator.transform.localPosition = new Vector3(0,0,-rotationRadius);
				
				LeftDotEmitter.transform.parent = leftDotRotator.transform;
				RightDotEmitter.transform.parent = rightDotRotator.transform;
				RightDotEmitter.transform.localPosition = LeftDotEmitter.transform.localPosition = new Vector3(0,0,rotationRadius);
			}
			
			// At charge 0 each dot swings 20° to its side on an arc around its pivot. At curved
			// charge 0.5 the angle is 10°, and it reaches 0 at full.
			float thetaangle = 20.0f*(1f - dotRotationCurvePercentage);
			
			leftDotRotator.transform.localRotation = Quaternion.Euler(0, thetaangle,0);
			rightDotRotator.transform.localRotation = Quaternion.Euler(0, -thetaangle,0);
			
			SetAudioChargeToPercentage(beginChargePercentage);
		}
	}
	
	private void SetOverchargePhaseToPercentage(float chargeDuration) {
		// Example: FullVelocityChargeDuration 2 and 1 second of overcharge give 0.5. The begin
		// phase then becomes 0.875, and the velocity input is 0.45, which gives a FullSpeedEmitter
		// rate of about 5.06. Past full, a single burst of 100 particles fires.
		if(MissileShotModel.CanOvercharge) {
			float overchargeDuration = chargeDuration-MissileShotModel.ReadyChargeDuration;
			if(overchargeDuration < MissileShotModel.FullVelocityChargeDuration) {
				float toFullChargePercentage = overchargeDuration/MissileShotModel.FullVelocityChargeDuration;
				SetBeginPhaseChargeToPercentage(1.0f - toFullChargePercentage*0.25f);
				SetVelocityPhaseChargeToPercentage(toFullChargePercentage*0.9f);
			
			} else {
				if(havePoppedFullSpeed == false) {
					havePoppedFullSpeed = true;
					if(FullSpeedPopEmitter != null) {
						FullSpeedPopEmitter.Emit(100);
					}
				}
				SetBeginPhaseChargeToPercentage(0.75f);
				SetVelocityPhaseChargeToPercentage(1.0f);
			}
		}
	}
	
	public void SetVelocityPhaseChargeToPercentage(float velocityChargePercentage) {
		// The fourth power maps input 0..1 to an emission rate of 1..100.
		velocityChargePercentage = SFMath.Pow(velocityChargePercentage, 4);
		
		if(FullSpeedEmitter != null) {
			FullSpeedEmitter.SetEmissionRateSF(1f + velocityChargePercentage*99f);
		}
	}
	
	public void CancelCharge() {
		DieOut();
	}
	
	/// <summary>
	/// A zero velocity can only come from a non-positive ReadyChargeSpeed, because the line above
	/// forces ready charge. In that case the launch is cancelled.
	/// </summary>
	public void BeginLaunch() {
		BecomeReadyForLaunch();
		float finalVelocity = LaunchVelocity();
		if(finalVelocity > 0) {
			if(LaunchDirection == Vector3.zero) {
				LaunchDirection = Vector3.forward;
			}
			LaunchWithSpeedAndDirection(finalVelocity, LaunchDirection);
			ChargeAudio.Stop();
			FullChargeAudio.Stop();
			LaunchAudio.Play();
		} else {
			SFDebug.Assert(false, "BeginLaunch with 0 velocity...");
			CancelLaunch();
		}
	}
	
	/// <summary>
	/// DieOut returns early if the shot has already ended, but the canceled flag is set either way.
	/// </summary>
	public void CancelLaunch() {
		ChargeAudio.Stop();
		FullChargeAudio.Stop();
		DieOut();
		hasBeenCanceled = true;
	}
	
	public void HaltMovement() {
		Speed = 0f;
	}

	/// <summary>
	/// Only the hue changes; each emitter keeps its own start alpha.
	/// </summary>
	public void SetEmitterColors(Color newColor) {
		if(MainEmitter != null) {
			MainEmitter.startColor = newColor.ColorWithAlpha(MainEmitter.startColor.a);
		}
		if(ReadyPopEmitter != null) {
			ReadyPopEmitter.startColor = newColor.ColorWithAlpha(ReadyPopEmitter.startColor.a);
		}
		if(LeftDotEmitter != null) {
			LeftDotEmitter.startColor = newColor.ColorWithAlpha(LeftDotEmitter.startColor.a);
		}
		if(RightDotEmitter != null) {
			RightDotEmitter.startColor = newColor.ColorWithAlpha(RightDotEmitter.startColor.a);
		}
		if(ImpactEmitter != null) {
			ImpactEmitter.startColor = newColor.ColorWithAlpha(ImpactEmitter.startColor.a);
		}
	}
	
	public override float DamageEffectAmount() {
		return MissileShotModel.Damage;
	}
	
	public override void DieOut() {
		// The hasEnded guard makes repeat calls harmless. Each dot emitter releases a burst of
		// half its current rate at speed 1, then stops emitting before the two-second destroy.
		if(hasEnded) {
			return;
		}
		
		End();
		if(MainEmitter != null) {
			MainEmitter.SetEmissionRateSF(0.0f);
		}
		if(FullSpeedEmitter != null) {
			FullSpeedEmitter.SetEmissionRateSF(0.0f);
		}
		LeftDotEmitter.startSpeed = RightDotEmitter.startSpeed = 1.0f;
		LeftDotEmitter.Emit((int)LeftDotEmitter.GetEmissionRateSF() / 2);
		RightDotEmitter.Emit((int)RightDotEmitter.GetEmissionRateSF() / 2);
		LeftDotEmitter.SetEmissionRateSF(0.0f);
		RightDotEmitter.SetEmissionRateSF(0.0f);
		
		DestroyAfterDelay(2.0f);
	}
	
	public void StopAllChargeAudio() {
		if(ChargeAudio != null) {
			ChargeAudio.Stop();
		}
		if(FullChargeAudio != null) {
			FullChargeAudio.Stop();
		}
	}
	
	public override void Explode() {
		// Explode stops motion, the main emitters and the trails, while ImpactExplode only clears
		// spin and plays the impact burst, so the two can be combined.
		hasExploded = true;
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		
		if(MainEmitter != null) {
			MainEmitter.SetEmissionRateSF(0.0f);
		}
		if(FullSpeedEmitter != null) {
			FullSpeedEmitter.SetEmissionRateSF(0.0f);
		}
		
		ExplosionAudio.Play();
		DestroyAfterDelay(2.0f);
	}
	
	public override void ImpactExplode() {
		if(GetComponent<Rigidbody>() != null) {
			GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		}
		ImpactEmitter.Play();
	}
	
	/// <summary>
	/// These explicit interface members forward to the base MultiplayerId and to this component's
	/// gameObject.
	/// </summary>
	int SBChargableWeaponShotController.MultiplayerId {
		get {return MultiplayerId;}
		set {MultiplayerId = value;}
	}
	
	GameObject SBChargableWeaponShotController.gameObject {
		get{return this.gameObject;}
	}
}
