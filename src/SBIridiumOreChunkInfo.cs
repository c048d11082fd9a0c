/*
 * Tracks each iridium ore chunk in a game area as one SBIridiumOreChunkInfo in oreInfos and
 * animates it through a small state machine. Chunks enter through BlockWasDestroyed, heading for
 * the closest ball or the main collector, and through PaddleHitHealthCollectable, heading for the
 * main collector or the health bar. BallHitPaddle sends ore carried by a ball on to the main
 * collector, while ball loss and paddle explosion start the destroy animation. Update moves live
 * chunks along attractor paths in gameplay time and advances their state when a path completes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


/// <summary>
/// Per-chunk record: the state plus the path parameters (start time, start position, launch axis,
/// end offset) that Update needs to recompute the chunk's position from scratch each frame.
/// </summary>
public class SBIridiumOreChunkInfo
{
	public SBIridiumOreObject oreObject;		//this game object is all configured, but not parented under any particular parents
	public SBBallController associatedBall;
	public SBIridiumOreChunkState oreState;
	public Vector3 rotationAxis;
	public float rotationalVelocity;
	public Vector3 launchAxis;
	public Vector3 startScale;
	public float startTime;
	public Vector3 startPosition;
	/// <summary>
	/// Offset added to the path target so chunks spread over a small sphere; during BeingDestroyed
	/// it instead holds the drift direction of the explosion.
	/// </summary>
	public Vector3 endRadialVector;
	public bool fromHealthCollectable = false;
}


public class SBGameAreaIridiumOreController : SBStatMeterBaseController {
	
	/// <summary>
	/// Entries are never removed except by LevelWillRestart; finished chunks stay as Destroyed and
	/// are skipped.
	/// </summary>
	List<SBIridiumOreChunkInfo> oreInfos = new List<SBIridiumOreChunkInfo>();
	
	const float kMainCollectorRadius = 0.2f;
	const float kOreDestroyTime = 0.35f;
	
	/// <summary>
	/// Base path length in seconds; paths to a collector or the health bar divide it by
	/// firstPathSpeedUpMultiplier (0.75 / 1.5 = 0.5 s), and after the level has ended the time is
	/// halved again.
	/// </summary>
	public float firstPathDuration = 0.75f;
	float firstPathSpeedUpMultiplier = 1.5f;
	public float upVelocity = 5.0f;
	public int attractExponent = 3;
	
	public ParticleSystem CenterEmitter;
	public ParticleSystem RingEmitter { get { return CenterEmitter; } }
	
	public ParticleSystem VolumeEmitter;
	
	bool oreCollectionIsDisabled = false;
	
	GameObject oreParentGameObject = null;
	
	/// <summary>
	/// Only BlockWasDestroyed increments this, so chunks from health collectables are not counted.
	/// </summary>
	int totalOreCollected = 0;
	int totalOreDestroyed = 0;
	
	/// <summary>
	/// Spin speed of the Ore Chunks object in degrees per second, set from the ore count by
	/// SetMainCollectorVisualsForOreCount.
	/// </summary>
	public float mainCollectorRotation = 0.0f;
	
	/// <summary>
	/// Needed by Update, BlockWasDestroyed and the transition parenting; with it unset, Update and
	/// BlockWasDestroyed log and return early.
	/// </summary>
	public SBGameAreaController GameAreaController { private get; set; }
	
	/// <summary>
	/// Health bar target in the same local space as the chunk positions written during transit.
	/// </summary>
	public Vector3 HealthBarCollectorGameAreaPosition { get; set; }

	// Use this for initialization
	public override void Start () {
		base.Start();
		
		VolumeEmitter.Stop();
		
		// Puts the ring at its smallest scale (kMainCollectorRadius) and fastest playback until
		// SetOreCollectionDisabled animates it in.
		SetupRings();
		
		oreParentGameObject = new GameObject("Ore Chunks");
		// Chunks that reach the main collector are parented under this object, so rotating it
		// spins them together.
		SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(oreParentGameObject, gameObject);
	}
	
	void SetupRings()
	{
		UpdateLevelWillBeginAnimations(0.0f);
	}
	
	// Update is called once per frame
	public override void Update () {
		base.Update();
		
		if (GameAreaController == null)
		{
			SFDebug.Log("Can't update SBGameAreaIridiumOreController, no GameAreaController");
			return;
		}
		
		UpdateMainCollectorVisuals();
		
		for (int index = 0; index < oreInfos.Count; index++)
		{
			if (oreInfos[index].oreState == SBIridiumOreChunkState.Destroyed)
				continue;
			
			if (oreInfos[index].oreObject == null)
			{
				SFDebug.LogWarningOnce("null oreGameObject at index " + index + " state is " + oreInfos[index].oreState);
				continue;
			}
			
			// Chunks on a ball are children of that ball and move with it, so only free chunks
			// tumble on their own axis.
			if (oreInfos[index].oreState != SBIridiumOreChunkState.OnBall)
			{
				oreInfos[index].oreObject.transform.Rotate(oreInfos[index].rotationAxis, oreInfos[index].rotationalVelocity*SFTime.gameplayDeltaTime);
			}
			
			if (oreInfos[index].oreState == SBIridiumOreChunkState.BeingDestroyed)
			{
				float timeElapsed = SFTime.gameplayTime - oreInfos[index].startTime;
				// Runs over kOreDestroyTime (0.35 s); scale is 1 - sqrt(p), so at p = 0.25 the
				// chunk is already at half size, shrinking fastest at the start.
				float percentage = Mathf.Clamp01(timeElapsed/kOreDestroyTime);
				
				oreInfos[index].oreObject.transform.localPosition += oreInfos[index].endRadialVector * SFTime.gameplayDeltaTime * 20.0f;
				oreInfos[index].oreObject.transform.localScale = Vector3.one * (1.0f - Mathf.Sqrt(percentage));
				
				if (percentage >= 1.0f)
				{
					// Only deactivated, not destroyed, so the object can still be collected later
					// by LevelWillEndAndGetOre or LevelWillRestart.
					oreInfos[index].oreObject.gameObject.SetActive(false);
					oreInfos[index].oreState = SBIridiumOreChunkState.Destroyed;
				}
			}
			
			if (oreInfos[index].oreState == SBIridiumOreChunkState.MovingToBall || oreInfos[index].oreState == SBIridiumOreChunkState.MovingToMainCollector || oreInfos[index].oreState == SBIridiumOreChunkState.MovingToHealthBarCollector || oreInfos[index].oreState == SBIridiumOreChunkState.MovingToHUDTransformLocation)
			{
				float timeElapsed = SFTime.gameplayTime - oreInfos[index].startTime;

				bool movingToMainCollector = oreInfos[index].oreState == SBIridiumOreChunkState.MovingToMainCollector;
				bool movingToHealthBar = oreInfos[index].oreState == SBIridiumOreChunkState.MovingToHealthBarCollector;

				float speedUpMultiplier = movingToMainCollector || movingToHealthBar ? firstPathSpeedUpMultiplier : 1.0f;
				
				// hasEnded comes from the base class and is set by LevelWillEndAndGetOre; doubling
				// the multiplier there makes a 0.75 s path to the collector finish in 0.25 s.
				if (hasEnded)
					speedUpMultiplier *= 2;
				
				//percentage for both paths is the same times either uniform or speed-up-at-the-end parabola
				float percentage = Mathf.Clamp01(timeElapsed/firstPathDuration * speedUpMultiplier);
				
				Vector3 endLocation;
				
				if (movingToHealthBar)
				{
					endLocation = HealthBarCollectorGameAreaPosition;
					
					if (percentage > 0.7f && oreInfos[index].oreObject != null)
					{
						//end portion of animating to health bar should just do scaling down
						//of physical bezier movement..
						
						float shrinkingPercentage = 1.0f - (percentage-0.7f)/0.3f;
						oreInfos[index].oreObject.transform.localScale = oreInfos[index].startScale * shrinkingPercentage;
					}
				}
				else
				{					
					// The controller's own local position is the main collector target; once the
					// level has ended, the Ore Chunks object's offset is added because
					// UpdateMainCollectorVisuals then moves that object to the ring emitter.
					endLocation = transform.localPosition;

					if (hasEnded)
					{
						endLocation += oreParentGameObject.transform.localPosition;
					}
				}
				
				if (oreInfos[index].associatedBall != null && oreInfos[index].oreState == SBIridiumOreChunkState.MovingToBall)
				{
					// Read every frame so the chunk follows a moving ball rather than its position
					// at launch.
					endLocation = oreInfos[index].associatedBall.GameAreaPosition();
				}
				
				endLocation += oreInfos[index].endRadialVector;
				
				// The up velocity is divided by the same multiplier, so faster paths also arc
				// less.
				UpdateOreTransitioningPosition(percentage, oreInfos[index].oreObject.gameObject, oreInfos[index].startPosition, endLocation, oreInfos[index].launchAxis, upVelocity/speedUpMultiplier);
				
				
				//maybe update the ore scale here..
				if (!movingToHealthBar && oreInfos[index].fromHealthCollectable && oreInfos[index].oreObject != null)
				{
					// Renderer.material gives this renderer its own material instance, so the tint
					// affects only this chunk; the colour blends further each frame and reaches
					// the target colours once percentage hits 1.
					Material mat = oreInfos[index].oreObject.GetComponent<Renderer>().material;
					if (mat != null)
					{
						Color mainColor = mat.color;
						Color reflectionColor = SFUnityMaterialUtilities.ReflectionColorOfMaterial(mat);
						
						SFUnityMaterialUtilities.SetMainColorOfMaterial(Color.Lerp(mainColor, new Color(0.5294118f, 0.7663285f, 1.0f, 1.0f), percentage), mat);
						SFUnityMaterialUtilities.SetReflectionColorOfMaterial(Color.Lerp(reflectionColor, Color.white, percentage), mat);
					}
				}
				
				if (percentage >= 1.0f)
				{
					if (oreInfos[index].oreState == SBIridiumOreChunkState.MovingToBall)
					{
						if (oreInfos[index].associatedBall != null)
						{
							// The state changes before AddOreToBallController; BallHitPaddle and
							// BallWillBeDesroyed look for OnBall chunks.
							oreInfos[index].oreState = SBIridiumOreChunkState.OnBall;
							AddOreToBallController(oreInfos[index]);
						}
						else
						{
							//associated ball may have exploded...
							SFDebug.LogWarning("Ball got nulled out... Movings straight to collector");
							oreInfos[index].oreState = SBIridiumOreChunkState.InMainCollector;
							AddOreChunkToMainCollector(oreInfos[index]);							
						}
					}
					else if (oreInfos[index].oreState == SBIridiumOreChunkState.MovingToMainCollector)
					{
						oreInfos[index].oreState = SBIridiumOreChunkState.InMainCollector;
						AddOreChunkToMainCollector(oreInfos[index]);
					}
					else if (oreInfos[index].oreState == SBIridiumOreChunkState.MovingToHealthBarCollector)
					{
						// The health bar path ends the chunk outright; neither ore counter
						// changes.
						oreInfos[index].oreState = SBIridiumOreChunkState.Destroyed;
						oreInfos[index].oreObject.gameObject.SetActive(false);
					}
				}
			}
		}
		
	}
	
	public int AmountOfOreAvailableForCollection()
	{
		// Net count: ore released from blocks minus ore lost with balls; it does not include
		// chunks from health collectables.
		return totalOreCollected - totalOreDestroyed;
	}
	
	public int NumberOfOreInOrGoingToMainCollector()
	{
		int numberInMainCollector = 0;
		for (int index = 0; index < oreInfos.Count; index++ )
		{
			// Chunks still flying to the collector count too, so the visuals and radius react as
			// soon as ore is sent, not when it arrives.
			if (oreInfos[index].oreState == SBIridiumOreChunkState.InMainCollector || oreInfos[index].oreState == SBIridiumOreChunkState.MovingToMainCollector)
				numberInMainCollector++;
		}
		
		return numberInMainCollector;
	}
	
	public float OrePathTime(bool forMovingToACollector)
	{
		if (forMovingToACollector)
		{
			// Ignores the extra doubling applied after the level has ended.
			return firstPathDuration / firstPathSpeedUpMultiplier;
		}
		else
		{
			return firstPathDuration;
		}
	}
	
	Transform TransformForOreTransitioning()
	{
		// Chunks in flight are parented to the game area, and all transit positions are computed
		// in that local space.
		return GameAreaController.transform;
	}
	
	void AddOreGameObjectToTransitionTransform(SBIridiumOreObject oreObj)
	{
		// The parent setter keeps the world position, so the chunk does not jump when reparented.
		oreObj.transform.parent = TransformForOreTransitioning();
	}
	
	void UpdateOreTransitioningPosition(float percentage, GameObject oreGameObject, Vector3 startPosition, Vector3 endPosition, Vector3 launchAxis, float upVelocity, bool inLocalSpace = true)
	{
		// The final argument and attractExponent shape the curve inside SFMath; only the
		// local-space branch is used by the calls in this class.
		Vector3 currentPosition = SFMath.PositionOnAttractorPath(percentage, startPosition, endPosition, launchAxis, upVelocity, attractExponent, true);
		
		if (inLocalSpace)
		{
			oreGameObject.transform.localPosition = currentPosition;
		}
		else
		{
			oreGameObject.transform.position = currentPosition;
		}
	}
	
	
	void AddOreChunkToMainCollector(SBIridiumOreChunkInfo oreInfo)
	{	
		// Reparenting under Ore Chunks makes the chunk spin with the collector in
		// UpdateMainCollectorVisuals.
		oreInfo.oreObject.transform.parent = oreParentGameObject.transform;
		
		// The caller has already set the state to InMainCollector, so this chunk is included in
		// the count.
		SetMainCollectorVisualsForOreCount(NumberOfOreInOrGoingToMainCollector());
		
		//stay glowing for a little longer..
		oreInfo.oreObject.SetGlowColor(new Color(0.757352941176471f, 0.88955380577428f, 1,  0.35f));
		
		if (GameAreaController.TutorialController != null)
		{
			GameAreaController.TutorialController.OreDidGoToMainCollector(oreInfo.oreObject.gameObject);
		}
	}
	
	void SetMainCollectorVisualsForOreCount(int oreCount)
	{
		// Saturates at 100 chunks: with 50, the playback speed is 1.75, the emission rate 117.5
		// and the spin 700 degrees per second; at 0 the playback speed of 0.5 matches the end of
		// the level intro animation.
		float clampedOreCount = Mathf.Clamp01(oreCount/100.0f);
		
		RingEmitter.playbackSpeed = 0.5f + clampedOreCount * 2.5f;
		RingEmitter.SetEmissionRateSF(85.0f + clampedOreCount * 65.0f);
		
		mainCollectorRotation = clampedOreCount * 1400.0f;
	}
	
	void UpdateMainCollectorVisuals()
	{
		if (!hasEnded)
		{
			GameObject emitterGO = RingEmitter.gameObject;
			
			if (mainCollectorRotation > 0.0f)
			{
				// Spins about an axis halfway between the object's back and up directions, so the
				// cluster tumbles rather than turning flat.
				oreParentGameObject.transform.Rotate(Vector3.Slerp(-oreParentGameObject.transform.forward, oreParentGameObject.transform.up, 0.5f), mainCollectorRotation*SFTime.gameplayDeltaTime);
			}
			else
			{
				// With no ore the collector eases back to its rest orientation instead of stopping
				// at an arbitrary angle.
				oreParentGameObject.transform.localRotation = Quaternion.Slerp(oreParentGameObject.transform.localRotation, Quaternion.identity, SFTime.gameplayDeltaTime);
			}
			
			// The ring emitter follows the chunk cluster's pose and is then tilted 90 degrees
			// about X on top of it.
			SFUnityTransformUtilities.CopyPositionRotationToTargetFromSource(emitterGO, oreParentGameObject, Space.Self);
			
			RingEmitter.transform.Rotate(90.0f, 0.0f, 0.0f);
			
		}
		else
		{
			// After the level ends the relationship flips: the chunk cluster follows the emitter's
			// position.
			oreParentGameObject.transform.localPosition = RingEmitter.transform.localPosition;
		} 

	}
	
	float MainCollectorRadiusForOreCount(int oreCount)
	{
		return Mathf.Log10((float)(oreCount + 1 + (int)SFMath.RandomWithinRange(0.0f, 20.0f))) / 4.0f
		- 0.35f/Mathf.Sqrt(oreCount + 1.0f);
	}
	
	public void BlockWasDestroyed(SBBlockController blockController)
	{
		//if the player is dead, not sure if this should return, but then they'd get free xp for dying with a block chunk in the air...
		if (oreCollectionIsDisabled || hasEnded)
		{
			return;
		}
		
		if (GameAreaController == null)
		{
			SFDebug.LogWarning("Can't Add Ore in SBGameAreaIridiumOreController, no GameAreaController");
			return;
		}
		
		List<SBIridiumOreObject> iridiumOreObjects = blockController.IridiumOreObjects();
		if (iridiumOreObjects == null)
		{
			//maybe some blocks don't have any iridium ore objects?
			return;
		}
		
		// One ball is chosen per block, so all chunks from the same block fly to the same ball;
		// with no ball they go straight to the main collector.
		SBBallController closestBall = GameAreaController.BallControllerClosestToGameplayObject(blockController);
		
		for (int oreIndex = 0; oreIndex < iridiumOreObjects.Count; oreIndex++)
		{
			SBIridiumOreObject iridiumOreObj = iridiumOreObjects[oreIndex];
			if (iridiumOreObj != null)
			{
				AddNewOreChunk(iridiumOreObj, iridiumOreObj.transform.position, closestBall, false, false);
				
				if (GameAreaController.TutorialController != null)
				{
					GameAreaController.TutorialController.OreWasCreated(iridiumOreObj.gameObject);
				}
				
				totalOreCollected++;		//for now collector all blocks in all gameareas...
			}
		}
		
	}
	
	void AddNewOreChunk(SBIridiumOreObject oreObj, Vector3 worldStartPosition, SBBallController closestBall, bool fromHealthCollectable, bool goingToHealthBar)
	{
		// The world position is set before reparenting, so the localPosition read later as
		// startPosition is in the transit space.
		oreObj.transform.position = worldStartPosition;
		AddOreGameObjectToTransitionTransform(oreObj);
		
		SBIridiumOreChunkInfo o = new SBIridiumOreChunkInfo();
		o.oreObject = oreObj;
		o.associatedBall = closestBall;
		
		if (o.associatedBall != null) {
			o.oreState = SBIridiumOreChunkState.MovingToBall;
			// The end point lies on a sphere of half the ball's current radius around its centre,
			// so chunks cluster on the ball.
			o.endRadialVector = UnityEngine.Random.onUnitSphere * o.associatedBall.CurrentRadius()/2.0f;
		} else {
			o.oreState = ((goingToHealthBar) ? SBIridiumOreChunkState.MovingToHealthBarCollector : SBIridiumOreChunkState.MovingToMainCollector);
			o.endRadialVector = UnityEngine.Random.onUnitSphere * kMainCollectorRadius;		
		}	
		
		o.rotationAxis = UnityEngine.Random.onUnitSphere;
		o.rotationalVelocity = SFMath.RandomWithinRange (10.0f, 50.0f);
		// Launch is mostly upward with a random sideways tilt, giving each chunk a different arc.
		o.launchAxis = new Vector3(SFMath.RandomNegToPos(0.5f), 1.0f, SFMath.RandomNegToPos(0.5f)).normalized;
		// Kept so the health bar shrink scales from the chunk's own size.
		o.startScale = oreObj.transform.localScale;
		o.startPosition = oreObj.transform.localPosition;
		o.fromHealthCollectable = fromHealthCollectable;
		o.startTime = SFTime.gameplayTime;
		
		oreInfos.Add(o);
	}
	
	public void BallHitPaddle(SBBallController ballController, SBPaddleController paddleController)
	{
		
		int oresToCollect = 0;
		
		bool withTutorial = GameAreaController.TutorialController != null;
		
		for (int oreIndex = 0; oreIndex < oreInfos.Count; oreIndex++)
		{
			if (oreInfos[oreIndex].associatedBall == ballController && oreInfos[oreIndex].oreState == SBIridiumOreChunkState.OnBall)
			{
				// This reparents to the transit space first, so RedirectOreTowardsMainCollector
				// reads startPosition in the right space.
				RemoveOreFromBallController(oreInfos[oreIndex]);
				RedirectOreTowardsMainCollector(oreIndex);
				
				oresToCollect++;
				
				if (withTutorial)
				{
					GameObject go = oreInfos[oreIndex].oreObject.gameObject;
					GameAreaController.TutorialController.OreWillGoToMainCollector(go);
				}
			}
		}
		
		if (oresToCollect > 0)
		{
			// One sound per paddle hit, given the number of chunks collected.
			paddleController.AudioController.PlayObtainedOreAudio(oresToCollect);
		}
		
	}
	
	public void BallWillBeDesroyed(SBBallController ballController)
	{
		for (int oreIndex = 0; oreIndex < oreInfos.Count; oreIndex++)
		{

			// Membership is decided by the ball's child objects, not by associatedBall; the two
			// checks below only log when they disagree.
			if (oreInfos[oreIndex].oreObject != null && ballController.ObjectIsSubGameObject(oreInfos[oreIndex].oreObject.gameObject))
			{
				if (oreInfos[oreIndex].associatedBall != ballController)
				{
					//shouldn't get in here..
					SFDebug.LogWarning("On ball explode, ore is on ball but not associated with it!");
				}
				
				if (oreInfos[oreIndex].oreState != SBIridiumOreChunkState.OnBall && oreInfos[oreIndex].oreState != SBIridiumOreChunkState.MovingToBall)
				{
					//shouldn't get in here..
					SFDebug.LogWarning("On ball explode, ore is on ball but state is " + oreInfos[oreIndex].oreState );
				}
				
				// Detaches from the ball before the ball goes, so the chunk is not destroyed along
				// with it.
				RemoveOreFromBallController(oreInfos[oreIndex]);
				oreInfos[oreIndex].associatedBall = null;
				
				//just destroy this ore..
				oreInfos[oreIndex].oreObject.gameObject.SetActive(false);
				oreInfos[oreIndex].oreState = SBIridiumOreChunkState.Destroyed;
				
				totalOreDestroyed++;
			}
			else if (oreInfos[oreIndex].oreState == SBIridiumOreChunkState.MovingToMainCollector || oreInfos[oreIndex].oreState == SBIridiumOreChunkState.InMainCollector)
			{
				BeginDestroyingOreChunk(oreIndex, ballController.GameAreaPosition());
				totalOreDestroyed++;
			}
			
		}
		
		// Called once after the loop because several chunks may have left the collector.
		SetMainCollectorVisualsForOreCount(NumberOfOreInOrGoingToMainCollector());
	}
	
	public void PaddleHitHealthCollectable(SBBlockHealthCollectableController healthCollectable, float percentageTowardsHealth)
	{
		
		// The collectable hands over its chunks and empties its own array, so the same chunks
		// cannot be added twice.
		SBIridiumOreObject[] oreChunks = healthCollectable.GetAndClearOreChunksArray();
		
		// Any positive share toward health sends every chunk to the health bar; with zero they all
		// go to the main collector.
		bool goingToHealthBar = percentageTowardsHealth > 0.0f;
		
		for (int index = 0; index < oreChunks.Length; index++)
		{
			AddNewOreChunk(oreChunks[index], oreChunks[index].transform.position, null, true, goingToHealthBar);
		}		
	}
	
	public void PlayerPaddleWillExplode(SBPaddleController paddlecontroller)
	{
		//explode each ore chunk
		for (int oreIndex = 0; oreIndex < oreInfos.Count; oreIndex++)
		{
			// Chunks already being destroyed restart their explosion from the paddle's position,
			// with a new start time.
			if (oreInfos[oreIndex].oreState != SBIridiumOreChunkState.Destroyed)
			{
				BeginDestroyingOreChunk(oreIndex, paddlecontroller.GameAreaPosition());
			}
		}
		
	}
	
	//this occurs after we've already collected ore objects for stat gems permanent ore...
	public void LevelWillRestart()
	{
		for (int oreIndex = 0; oreIndex < oreInfos.Count; oreIndex++)
		{
			if (oreInfos[oreIndex].oreObject != null)
			{
				//only destroy ore that's a child of the main collector or a parent of the transform for animating ore ...
				if (oreInfos[oreIndex].oreObject.transform.parent == transform || oreInfos[oreIndex].oreObject.transform.parent == TransformForOreTransitioning())
				{
					GameObject.Destroy(oreInfos[oreIndex].oreObject.gameObject);
				}
			}
		}
		
		// The counters reset together with the list so that AmountOfOreAvailableForCollection
		// starts again from zero.
		oreInfos.Clear();
		totalOreCollected = 0;
		totalOreDestroyed = 0;
	}
	
	public void LevelWillBegin(bool oreCollectionShouldBeDisabled)
	{
		SetOreCollectionDisabled(oreCollectionShouldBeDisabled);
	}
	
	public void SetOreCollectionDisabled(bool oreCollectionShouldBeDisabled)
	{
		oreCollectionIsDisabled = oreCollectionShouldBeDisabled;
		
		if (!oreCollectionShouldBeDisabled)
		{
			RingEmitter.Play();
			// Grows the ring from kMainCollectorRadius to full size through
			// UpdateLevelWillBeginAnimations, driven by the base class.
			AddAnimatedValue(new SFAnimatedValueDelegated(0.0f, 1.0f, 0.5f, SBEaseType.EaseInSine, UpdateLevelWillBeginAnimations), false);
		}
	}

	void UpdateLevelWillBeginAnimations(float percentage)
	{
		// At 0 the scale is 0.2 and the playback speed 3; at 1 the scale is 1 and the speed 0.5.
		RingEmitter.transform.localScale = Vector3.Lerp(Vector3.one * kMainCollectorRadius, Vector3.one, percentage);
		RingEmitter.playbackSpeed = 3.0f - percentage * 2.5f;
	}
	
	public void StopEmitersForMainUI()
	{
		//really this entire class should be killed for ore anim controller, but since we use it to keep track/collect ore
		//for each frame we'll just not show it anymore on the main screen (all pieces that were collected should have already been added to the stat meter).
		if (RingEmitter != null) RingEmitter.Stop();
	}
	
	public List<SBIridiumOreObject> LevelWillEndAndGetOre()
	{
		// A second call returns an empty list, so the caller cannot receive the same chunks twice.
		if (hasEnded)
		{
			Debug.LogWarning("!!!!! LevelWillEndAndGetOre called when already ended !!!!!!");
			return (new List<SBIridiumOreObject>());
		}
		
		// Set first: from here on, Update doubles path speeds and offsets the collector target,
		// and BlockWasDestroyed ignores new ore.
		hasEnded = true;
		
		if (VolumeEmitter != null)
			VolumeEmitter.Stop();
		
		if (CenterEmitter != null)
			CenterEmitter.Stop();
		
		if (RingEmitter != null)
			RingEmitter.Stop();
		
		
		List<SBIridiumOreObject> oreObjects = new List<SBIridiumOreObject>();
		for (int index = 0; index < oreInfos.Count; index++)
		{
			if (oreInfos[index].oreObject != null)
			{
				oreObjects.Add(oreInfos[index].oreObject);
				
				//redirect ore towards main root but destroy before it gets there...
				
				if (oreInfos[index].oreState == SBIridiumOreChunkState.OnBall)
				{
					RemoveOreFromBallController(oreInfos[index]);
					RedirectOreTowardsMainCollector(index);
				}
				else if (oreInfos[index].oreState == SBIridiumOreChunkState.MovingToBall)
				{
					RedirectOreTowardsMainCollector(index);
				}
				
				oreInfos[index].oreObject.BeginFadeOut(0.5f);
				
				Color currentGlow = oreInfos[index].oreObject.currentGlowColor;
				float glowFloor = 0.02f;
				// The factor depends on the total number of tracked chunks and is clamped to 0.02
				// to 1, so the glow alpha only ever dims.
				float glowMultiplier = Mathf.Clamp(SFMath.PercentageOfValueBetweenValues(oreInfos.Count, 18.0f, 6.0f, true), glowFloor, 1.0f);
				float endAlpha = currentGlow.a * glowMultiplier;
				
				oreInfos[index].oreObject.SetGlowColor(currentGlow.ColorWithAlpha(endAlpha));
			}
		}
		
		return oreObjects;
	}
	
	public void OreToHUDAnimationWillBegin()
	{
		//stop listening for animation updates
		base.enabled = false;
	}
	
	public void LevelUIOutroWillUpdateToPercentage(float percentage)
	{
		if (oreParentGameObject == null)
			return;
		
		//shrink main ore collector..
		UpdateLevelWillBeginAnimations(1.0f - percentage);
		
		if (percentage > 0.7f)
		{
			// Over the last 30% the cluster shrinks linearly to zero: at 0.85 it is at half scale.
			float scalingDown = (percentage - 0.7f)/0.3f;
			
			oreParentGameObject.transform.localScale = (1-scalingDown)*Vector3.one;
			
		}
		
	}
	
	public void LevelUIIntroWillUpdateToPercentage(float percentage)
	{		
		if (!RingEmitter.isPlaying)
		{
			RingEmitter.Play();
		}
	}

	void RedirectOreTowardsMainCollector(int oreIndex)
	{
		int ore = oreIndex; //don't like Fors, but need a local context so referenced objects make sense (don't need outer loop values)
		
		// Resetting the start position and time makes the new path begin where the chunk is now,
		// not where it was first launched.
		oreInfos[ore].oreState = SBIridiumOreChunkState.MovingToMainCollector;
		oreInfos[ore].associatedBall = null;
		oreInfos[ore].endRadialVector = UnityEngine.Random.onUnitSphere * kMainCollectorRadius;
		oreInfos[ore].rotationAxis = UnityEngine.Random.onUnitSphere * MainCollectorRadiusForOreCount(NumberOfOreInOrGoingToMainCollector());		//rotate away...haphazzard rotations highlights number addition..
		// Spin is cut to a quarter on each redirect.
		oreInfos[ore].rotationalVelocity /= 4.0f;
		oreInfos[ore].launchAxis = new Vector3(SFMath.RandomNegToPos(0.5f), 1.0f, SFMath.RandomNegToPos(0.5f)).normalized;
		oreInfos[ore].startPosition = oreInfos[ore].oreObject.transform.localPosition;
		oreInfos[ore].startTime = SFTime.gameplayTime;
		
		// Updated right away so the collector reacts when ore is sent, before it arrives.
		SetMainCollectorVisualsForOreCount(NumberOfOreInOrGoingToMainCollector());
	}
	
	void RedirectOreTowardsHUDLocationTransform(int oreIndex)
	{
		int ore = oreIndex; //keep things local;
		
		float waitTime = 0.125f * SBDebugController.MiscDebugScalar(0, "wait time", this);
		
		oreInfos[oreIndex].oreState = SBIridiumOreChunkState.MovingToHUDTransformLocation;
		oreInfos[ore].associatedBall = null;
		oreInfos[ore].endRadialVector = UnityEngine.Random.onUnitSphere * kMainCollectorRadius;
		oreInfos[ore].rotationAxis = UnityEngine.Random.onUnitSphere *  MainCollectorRadiusForOreCount(NumberOfOreInOrGoingToMainCollector());		//rotate away...haphazzard rotations highlights number addition..
		oreInfos[ore].rotationalVelocity /= 4.0f;
		oreInfos[ore].launchAxis = new Vector3(SFMath.RandomNegToPos(1.0f), 1.0f, SFMath.RandomNegToPos(1.0f)).normalized;
		oreInfos[ore].startTime = SFTime.gameplayTime + waitTime;
		oreInfos[ore].startPosition = oreInfos[ore].oreObject.transform.position;
		
		oreInfos[ore].oreObject.BeginFadeOut(2.5f);
		
	}
	
	void BeginDestroyingOreChunk(int oreIndex, Vector3 explosionPoint)
	{
		int ore = oreIndex; //don't like Fors, but need a local context so referenced objects make sense (don't need outer loop values)
		
		oreInfos[ore].oreState = SBIridiumOreChunkState.BeingDestroyed;
		oreInfos[ore].associatedBall = null;
		oreInfos[ore].startTime = SFTime.gameplayTime;
		
		if (oreInfos[ore].oreObject != null)
		{
			// Reparenting puts the chunk back into the transit space, where explosionPoint, a game
			// area position, is measured.
			AddOreGameObjectToTransitionTransform(oreInfos[ore].oreObject);			//we want to explode in world space, not local ...
			
			//randomize the explode direction, slightly skewed towards the radial vector (positioned back to 0 position on the ball)
			Vector3 endVector = (oreInfos[ore].oreObject.transform.localPosition - explosionPoint);
			// The drift points away from the explosion, bent 30% toward a random direction, with a
			// random length factor; Update moves the chunk along it at 20 times this per second.
			oreInfos[ore].endRadialVector = Vector3.Slerp(endVector.normalized, UnityEngine.Random.onUnitSphere, 0.3f) * SFMath.RandomWithinRange(0.75f, 1.25f);
		}		
	}
	
	void AddOreToBallController(SBIridiumOreChunkInfo oreInfo)
	{
		if (oreInfo.associatedBall != null)
		{
			oreInfo.associatedBall.AddSubGameObject(oreInfo.oreObject.gameObject);
		}
	}
	
	void RemoveOreFromBallController(SBIridiumOreChunkInfo oreInfo)
	{
		if (oreInfo.associatedBall != null)
		{
			// Removes the chunk from the ball's child objects and then reparents it to the transit
			// transform.
			oreInfo.associatedBall.RemoveSubGameObject(oreInfo.oreObject.gameObject);
		}
		
		AddOreGameObjectToTransitionTransform(oreInfo.oreObject);
	}
	
	/// <summary>
	/// Lets the base stat meter use the centre emitter as its indicator.
	/// </summary>
	public override ParticleSystem BaseIndicatorEmitter() { return CenterEmitter; }
}
