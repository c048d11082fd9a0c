/*
 * Drives a bonus cube through a small state machine. It starts hidden in a block, then becomes a
 * physics object drifting down the field, and is then either pulled into a bonus bar or shrinks
 * away. Each public setup call sets BonusCubeState and switches the collider, rigidbody and
 * particle emission to match. Update and FixedUpdate then animate according to that state. Start
 * tints the cube and its particles from BonusModel.
 */
using UnityEngine;

public class SBBlockBonusCubeController : SBBlockCollectableItemController {
	public GameObject SubLayerCube;
	public SBBonusItemModel	BonusModel;
	public SFParticleSystemSet CubeParticleSystem;
	public Renderer		SubLayerCubeRenderer;
	public AudioSource 	ObtainedAudioSource;


	/// <summary>
	/// Gameplay time at which the cube entered the bonus bar; zero means the move-in animation has
	/// finished.
	/// </summary>
	private float intoBonusUITimestamp = 0f;


	public	SBBonusType	BonusType { get { return BonusModel.BonusType; } }
	public	SBBonusCubeState	BonusCubeState { get; private set; }

	public override SBCollectableItemType CollectableItemType() {
		return SBCollectableItemType.BlockBonus;
	}

	void Start () {
		// Without a model there is no bonus type or colour to apply, so the cube is switched off
		// instead.
		if (!SFDebug.Assert(BonusModel != null, "null BOnus model")) {
			gameObject.SetActive(false);
			return;
		}
		Texture bonusTexture = SBObjectCache.SharedInstance.TextureForBonusType(BonusType);
		if (bonusTexture != null) {
			GetComponent<Renderer>().material.SetTexture("_MainTex", bonusTexture);
		}
		SetupCubeEmitterEffect();
	}

	void SetupCubeEmitterEffect() {
		ParticleSystem cubeEmitter = CubeParticleSystem.FirstEmitter();
		cubeEmitter.startColor = BonusModel.PrimaryColor;

		SetSubLayerColor(BonusModel.PrimaryColor);
	}

	void Update () {
		if (BonusCubeState == SBBonusCubeState.WaitingInBlock) {
			// Time times 0.67 gives int values where only 0 and 1 out of every 6 flash, so about 3
			// s in every 9. At t=1 s, rotationNum is 0.67 and PingPong gives emission 0.67.
			float rotationNum = SFTime.gameplayTime * 0.67f;
			float emitterPercentage = 0f;
			if ((int)rotationNum % 6 <= 1) {	// Make the "magic" flash occasionally
				emitterPercentage = Mathf.PingPong(rotationNum, 1f);
			}

			SetEmissionToPercentage(emitterPercentage);
		} else if (BonusCubeState == SBBonusCubeState.FadingAway) {
			float scaleFactor = transform.localScale.x;
			// Shrinks by 4 per second, so a cube at scale 1 vanishes in 0.25 s, before the 1.5 s
			// delayed destroy.
			scaleFactor -= 4f * SFTime.gameplayDeltaTime;
			if (scaleFactor <= 0f) {
				DestroyImmediately();
				return;
			} 

			transform.localScale = Vector3.one * scaleFactor;
		} else if (BonusCubeState == SBBonusCubeState.InBonusUI) {
			if (intoBonusUITimestamp > 0f) {
				float totalDuration = 0.75f;
				// Each frame lerps from the current transform with growing progress, which eases
				// the motion; the final targets are reached once progress hits 1.
				float percentageProgress = (SFTime.gameplayTime - intoBonusUITimestamp) / totalDuration;
				Vector3 finalScale = (Vector3.one * 0.55f);

				transform.localPosition = Vector3.Lerp(transform.localPosition, Vector3.zero, percentageProgress);
				transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.Euler(0, 180, 0), percentageProgress);
				transform.localScale = Vector3.Lerp(transform.localScale, finalScale, percentageProgress);
				if (percentageProgress >= 1f) {
					intoBonusUITimestamp = 0f;
				}
			}
		} else if (BonusCubeState == SBBonusCubeState.ActiveOnField) {
			CheckAndConstraintYAxis();
		}
	}

	void FixedUpdate() {
		if (BonusCubeState == SBBonusCubeState.ActiveOnField) {
			// The downward push runs only while the cube is loose on the field.
			FixedUpdateCheckDownVelocity();
		}	
	}

	public void SetupForWithinBlock() {
		BonusCubeState = SBBonusCubeState.WaitingInBlock;
		// Disabled so the hidden cube cannot be hit or collected while inside its block.
		GetComponent<Collider>().enabled = false;
		SetEmissionToPercentage(0f);
	}

	public void BecomeActiveOnField() {
		BonusCubeState = SBBonusCubeState.ActiveOnField;
		GetComponent<Collider>().enabled = true;
		SetEmissionToPercentage(1f);
		GetComponent<Rigidbody>().AddTorque(10f, 10f, 10f, ForceMode.Impulse);
	}

	public void SetupForBonusUIBar(SBStatBarMeterController bonusBar) {
		BonusCubeState = SBBonusCubeState.InBonusUI;
		intoBonusUITimestamp = SFTime.gameplayTime;

		GetComponent<Collider>().enabled = false;
		// Kinematic so physics stops moving it during the animation; after reparenting, a local
		// position of zero is the bar's origin.
		GetComponent<Rigidbody>().isKinematic = true;
		SetEmissionToPercentage(0f);
		transform.parent = bonusBar.transform;
	}

	public override void ShouldFadeAway() {
		BonusCubeState = SBBonusCubeState.FadingAway;
		GetComponent<Collider>().enabled = false;
		SetEmissionToPercentage(0f);
		DestroyAfterDelay(1.5f);
	}

	public override void PlayObtainedAudio() {
		ObtainedAudioSource.Play();
	}

	void SetEmissionToPercentage(float percentage) {
		if (CubeParticleSystem == null) { return; }
		CubeParticleSystem.SetEmissionRatesToPercentage(percentage);
	}

	public void SetSubLayerColor(Color c) {
		if (SubLayerCubeRenderer == null) {
			// Fetched lazily when the renderer is not assigned.
			SubLayerCubeRenderer = SubLayerCube.GetComponent<Renderer>();
		}
		SubLayerCubeRenderer.material.SetColor("_ReflectColor", c);
	}

}
