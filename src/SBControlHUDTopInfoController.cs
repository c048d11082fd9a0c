/*
 * Top HUD bar showing a high-score label and an iridium count label. Each label is created lazily
 * as a numeric-label child the first time its text is set. Ore pickups run in order:
 * PrepareToCollectOreChunks hands the chunks to a helper object created beside the bar, and
 * BeginOreAnimation reparents them to the iridium icon and eases them in. Hiding the bar tells the
 * helper to pin the chunks for the hide duration and then destroy them. A separate coroutine flies
 * pooled bonus chunks from the high-score icon to the iridium icon, with pitched sound cues.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

public class SBControlHUDTopInfoController : SBControlHUDItemController 
{
	/// <summary>
	/// Caps the visual bonus chunks per run, which also bounds the size of the pooled chunk list.
	/// </summary>
	private const int kMaximumVisualOreBonusCount = 30;
	
	public GameObject HighScoreIcon;
	public GameObject IridiumIcon;
	public SBNumericLabelController highScoreLabel { get; private set; }
	private SBNumericLabelController iridiumLabel;
	[HideInInspector]public AudioSource oreCollectionAudioSource;
	/// <summary>
	/// Guards the layout change so the downward translation of the children is applied only once.
	/// </summary>
	private bool hasBeenSetupForAppleTV = false;

	public void SetupForAppleTV()
	{
		if(!hasBeenSetupForAppleTV)
		{
			// Moves every direct child down by 0.189 in its own local space. It then sets the
			// icon's local y and the glass quad's scale to fixed values.
			for (int i = 0; i < transform.childCount; ++i) {
				transform.GetChild(i).Translate(0,-0.189f, 0);
			}
			IridiumIcon.transform.localPosition = new Vector3(IridiumIcon.transform.localPosition.x, -0.57571304f, IridiumIcon.transform.localPosition.z);
			
			GlassQuad.transform.localScale = new Vector3( 4.6f, 0.7145864f, 1);
			
			hasBeenSetupForAppleTV = true;
		}
	}
		
	public void SetHighScoreText( string highscoreText )
	{
		// Color.clear means the label keeps its current colour.
		SetHighScoreText(highscoreText, Color.clear);
	}

	public void SetHighScoreText( string highscoreText, Color color )
	{
		// The label is built on first use even when the text is null, so later calls can show or
		// hide it.
		if (highScoreLabel == null)
		{
			highScoreLabel = NewInfoLabel("HighScore Label", -1.757303f, SBTextAlignment.Left);
			if (color != Color.clear)
				highScoreLabel.TextColor = color;
		}

		if (highscoreText == null)
		{
			// Null text hides only the label; the high-score icon keeps whatever active state it
			// had.
			highScoreLabel.gameObject.SetActive(false);
		}
		else
		{
			if (color != Color.clear)
				highScoreLabel.TextColor = color;
			highScoreLabel.gameObject.SetActive(true);
			HighScoreIcon.SetActive(true);
			highScoreLabel.SetMainLabelText(highscoreText);
		}
	}
	
	public void AnimateHighScoreToNewText( string newHighscoreText, Color color )
	{
		if (highScoreLabel == null)
		{
			// Without an existing label there is nothing to animate from, so the text is set
			// directly.
			SetHighScoreText(newHighscoreText, color);
		}
		else 
		{
			highScoreLabel.TextColor = color;
			highScoreLabel.AnimateToText(newHighscoreText);
		}
	}
	
	public void SetIridumText( string iridiumText )
	{
		if (iridiumText == "142") {
			Debug.Log("grrrr");
		}
		if (iridiumLabel == null)
		{
			iridiumLabel = NewInfoLabel("Iridium Label", 2.02433f, SBTextAlignment.Right);
			iridiumLabel.SetMainLabelText("0");
		}
		// The label always exists here, because it is created above when missing.
		iridiumLabel.SetMainLabelText(iridiumText);
		// Places the icon at the first letter's position, shifted by -0.276 horizontally, so the
		// icon tracks the label's width as the digit count changes.
		IridiumIcon.transform.position = iridiumLabel.PositionForMainLetterAtIndexWithHorizontalShift(0, -0.276f);
	}
		
	public void AnimateIridiumToNewText( string newIridiumText )
	{
		if (iridiumLabel == null)
		{
			SetIridumText(newIridiumText);
		}
		else 
		{
			float changeDuration = iridiumLabel.AnimateToText(newIridiumText);
			// The icon waits out the first half of the label's change animation, then moves during
			// the second half to where the incoming first letter will sit. The target is converted
			// into this bar's local space.
			HOTween.To( IridiumIcon.transform, changeDuration / 2, 
			           	new TweenParms().Prop("localPosition", transform.InverseTransformPoint( iridiumLabel.PositionForIncomingLetterAtIndexWithHorizontalShift(0, -0.276f) ) )
			                .Delay( changeDuration / 2 ) );
		}
	}
	
	private SBNumericLabelController NewInfoLabel( string gameObjName, float xPos, SBTextAlignment textAlignment  )
	{
		GameObject infoLabelHolder = new GameObject(gameObjName);
		infoLabelHolder.transform.parent = transform;
		infoLabelHolder.transform.localRotation = Quaternion.identity;
		
		// The label's y offset depends on which text mode the shared 3D text controller reports.
		float zShift = SF3DTextController.SharedInstance.useNewApproach ? -0.3f : -0.3704219f;
		infoLabelHolder.transform.localPosition = new Vector3(xPos, zShift, 0);
		
		SBNumericLabelController labelController = infoLabelHolder.AddComponent<SBNumericLabelController>();
		labelController.TextAlignment = textAlignment;
		labelController.TextScale = 0.17f;
		labelController.CharacterSpacing = 1.05f;
		labelController.Layer = 20;
		
		return labelController;
	}
	
	private SBTopBarOreAnimationController oreAnimationController;
	
	public void PrepareToCollectOreChunks( List<SBIridiumOreObject> oreChunksIn )
	{
		if (oreAnimationController == null)
		{
			// Created once and attached at zero under this bar's parent, not under the bar itself.
			oreAnimationController = new GameObject("Ore Chunks Holder").AddComponent<SBTopBarOreAnimationController>();
			
			oreAnimationController.gameObject.AddChildGameObjectToParentAtZero( transform.parent.gameObject );
		}

		// Each call replaces the helper's previous chunk list.
		oreAnimationController.PrepareToCollectOreChunks(oreChunksIn);
	}
	
	public float DelayToBeginOreAnimation()
	{
		// Fixed 0.35 s delay reported for starting the ore animation.
		return 0.35f;
	}
	
	public void BeginOreAnimation()
	{
		if (oreAnimationController != null)
			oreAnimationController.BeginOreAnimation(IridiumIcon.transform);
		else
			Debug.LogWarning("!!!! oreAnimationController null !!!!!");
	}
	
	// -------------------------------------- //
	//  Animation for incrementing multipliers
	// -------------------------------------- //	
	
	private List<GameObject> multiplierBonusOreChunks = new List<GameObject>();
	private void PopulateBonusOreChunks( int numOreChunks )
	{
		// Grows the pool to at least numOreChunks and never shrinks it. Each new chunk is made
		// half size and gets a glow emitter attached.
		while( multiplierBonusOreChunks.Count < numOreChunks )
		{
			GameObject newOreChunk = SBObjectCache.SharedInstance.NewIridiumOreChunk();
			newOreChunk.transform.localScale /= 2;
				
			ParticleSystem glowParticles = SBObjectCache.SharedInstance.NewIridiumOreGlowEmitter();
			glowParticles.gameObject.AddChildGameObjectToParentAtZero( newOreChunk.gameObject );
			// All glows share one copied material, so a single tint change in the animation fades
			// every chunk at once.
			if (multiplierBonusOreChunksSharedGlowMaterial == null)
			{
				multiplierBonusOreChunksSharedGlowMaterial = GameObject.Instantiate(glowParticles.GetComponent<Renderer>().material);
			}
			glowParticles.GetComponent<Renderer>().sharedMaterial = multiplierBonusOreChunksSharedGlowMaterial;

			multiplierBonusOreChunks.Add(newOreChunk);
		}
	}
	
	private Material multiplierBonusOreChunksSharedGlowMaterial;
	public IEnumerator co_AnimateOverMultiplierOreChunks( int numOreChunks )
	{
		if (numOreChunks > 0)
		{
			// For example, 45 requested chunks animate as 30.
			if (numOreChunks > kMaximumVisualOreBonusCount)
			{
				numOreChunks= kMaximumVisualOreBonusCount;
			}

			yield return SFTimeController.WaitForSeconds(0.225f);

			PopulateBonusOreChunks(numOreChunks);
			
			int i = 0;
			// Every pooled chunk, not only the ones used in this run, is parented to the
			// high-score icon, given a random rotation and hidden.
			while(i < multiplierBonusOreChunks.Count)
			{
				GameObject oreChunk = multiplierBonusOreChunks[i];
				oreChunk.transform.parent = HighScoreIcon.transform;
				oreChunk.transform.rotation = Random.rotation;
				oreChunk.gameObject.SetActive(false);
				++i;
			}
			
			float timeStart = SFTime.gameplayTime;
			float pathDuration = 0.45f;
			float delayPerChunk = 0.035f;
			
			Vector3 iconStartScale = highScoreLabel.transform.localScale;

			// Total length is the path time plus the stagger. With 10 chunks that is 0.45 + 10 ×
			// 0.035 = 0.8 s of gameplay time.
			while( SFTime.gameplayTime < timeStart + pathDuration + numOreChunks*delayPerChunk )
			{
				yield return null;
				
				// Animate General Icon
				float generalPercentage = (SFTime.gameplayTime - timeStart) / pathDuration;
				// generalPercentage passes 1 after 0.45 s. The clamped glow alpha fades from 0.5
				// to 0 over that span and then stays at 0.
				SFUnityMaterialUtilities.SetTintColorOfMaterial(new Color(1,1,1, (1 - Mathf.Clamp01(generalPercentage)) * 0.5f),
				                                               multiplierBonusOreChunksSharedGlowMaterial);

				// The label's scale rises and then falls once. Clamp(2p) ping-pongs with length
				// 0.5, so it peaks at p = 0.25 with an extra 0.75 times the start scale, and is
				// back to the start scale from p = 0.5.
				highScoreLabel.transform.localScale = iconStartScale + Mathf.PingPong( Mathf.Clamp( generalPercentage * 2.0f, 0.0f, 1.0f) , 0.5f) * iconStartScale * 1.5f;
				
				for(i = 0; i < numOreChunks; ++i)
				{
					// Animate Bonus Chunk
					float percentage = Mathf.Clamp01( generalPercentage - delayPerChunk * i);
					
					GameObject oreChunk = multiplierBonusOreChunks[i];
					bool oreChunkPreviouslyActive = oreChunk.activeSelf;
					// Each chunk lags the overall progress by 0.035 per index. For example, chunk
					// 4 starts once generalPercentage passes 0.14, and a chunk is shown only while
					// its own progress is strictly between 0 and 1.
					oreChunk.SetActive( percentage > 0 && percentage < 1.0f );
					
					// The first chunk turning off marks the first arrival. It plays at pitch 1.5
					// plus 0.025 per chunk, so 10 chunks give 1.75.
					if (i == 0 && oreChunkPreviouslyActive && !oreChunk.activeSelf)
					{
						oreCollectionAudioSource.pitch = 1.5f + numOreChunks * 0.025f;
						oreCollectionAudioSource.Play();
					}
					
					// Each chunk's appearance plays a cue pitched 0.05 higher per index, e.g.
					// index 4 at 2.2.
					if (!oreChunkPreviouslyActive && oreChunk.activeSelf)
					{
						oreCollectionAudioSource.pitch = 2.0f + i * 0.05f;
						oreCollectionAudioSource.Play();						
					}
					
					// The launch direction lies 30% to 70% of the way from the icon's down axis to
					// its right axis. The blend is set by a value SFMath.PseudoRandom0to1 returns
					// for this index.
					Vector3 launchVec = Vector3.Lerp(-HighScoreIcon.transform.up, HighScoreIcon.transform.right, Mathf.Lerp(0.3f,0.7f, SFMath.PseudoRandom0to1(74632, i + 10)) );
					oreChunk.transform.position = SFMath.PositionOnAttractorPath(percentage, HighScoreIcon.transform.position, 
					                                                             IridiumIcon.transform.position, launchVec, 2.5f, 2);
				}
			}
			   
			// Hides the whole pool when the run ends; the chunks stay parented to the high-score
			// icon for reuse.
			for(i = 0; i < multiplierBonusOreChunks.Count; ++i)
			{		
				GameObject oreChunk = multiplierBonusOreChunks[i];
				oreChunk.gameObject.SetActive(false);  
			}
		}
	}
	
	public IEnumerator co_PlayNonBonusOreCollection( int nonBonusOreChunks )
	{
		// Waits 0.3 s whatever the count; zero or negative counts stay silent.
		yield return SFTimeController.WaitForSeconds(0.300f);
		
		if (nonBonusOreChunks > 0)
		{
			oreCollectionAudioSource.pitch = 1.5f;
			oreCollectionAudioSource.Play();	
		}
	}
	
		
	public override void BecomeHidden (float duration = 0)
	{
		// Passes the same duration to the ore helper, which holds the chunks on the icon for that
		// long before destroying them.
		base.BecomeHidden (duration);
		
		if (oreAnimationController != null)
			oreAnimationController.TopBarWillBecomeHidden(duration);
	}
	
}


/// <summary>
/// Takes ownership of a handed-over chunk list, eases the chunks onto a target transform, and
/// destroys them once the bar hides.
/// </summary>
public class SBTopBarOreAnimationController : SFUnityAnimatableMonoBehavior
{
	List<SBIridiumOreObject> oreChunks;
	
	public void PrepareToCollectOreChunks( List<SBIridiumOreObject> oreChunksIn )
	{
		 oreChunks = oreChunksIn;
	}
	
	public void BeginOreAnimation( Transform moveToTransformIn )
	{
		moveToTransform = moveToTransformIn;
		// oreChunks must already be set. An empty list starts no coroutine and leaves
		// mainMoveCortouine unchanged.
		if (oreChunks.Count > 0)
		{
			for(int i = 0; i < oreChunks.Count; ++i)
			{
				// Reparenting keeps each chunk's world position, so it eases from where it already
				// was.
				oreChunks[i].transform.parent = moveToTransform;
				oreChunks[i].BeginFadeOut(1.750f);
			}
			mainMoveCortouine = StartCoroutine(co_BeginOreAnimation());
		}		
	}
	
	Transform moveToTransform;
	private Coroutine mainMoveCortouine;
	
	IEnumerator co_BeginOreAnimation()
	{
		var waitForEndOfFrame = SFTimeController.WaitForEndOfFrame();
		
		// Loops until TopBarWillBecomeHidden stops it.
		while (true)
		{
			yield return waitForEndOfFrame;
			for(int i = 0; i < oreChunks.Count; ++i)
			{
				// Skips destroyed chunks and a missing target.
				if (oreChunks[i] != null && moveToTransform != null)
				{	
					// Each frame eases local position toward zero, then world position and scale
					// toward the target. Once the squared distance is within 0.0001 (0.01 units),
					// the chunk is snapped onto the target.
					oreChunks[i].transform.localPosition = Vector3.Lerp(oreChunks[i].transform.localPosition, Vector3.zero, SFTimeController.FrameRateIndependentLerpValue(0.125f, SFTimeType.Gameplay));
					
					Vector3 holderPos = moveToTransform.transform.position;
					Vector3 orePos = oreChunks[i].transform.position;
					
					if ((holderPos - orePos).sqrMagnitude > 0.0001f)
					{
						oreChunks[i].transform.position = Vector3.Lerp(orePos ,holderPos, SFTimeController.FrameRateIndependentLerpValue(0.125f, SFTimeType.Gameplay));
						oreChunks[i].transform.localScale = Vector3.Lerp(oreChunks[i].transform.localScale, oreChunks[i].baseLocalScale, SFTimeController.FrameRateIndependentLerpValue(0.125f, SFTimeType.Gameplay));
					}
					else
					{
						oreChunks[i].transform.parent = moveToTransform.transform;
						oreChunks[i].transform.localPosition = Vector3.zero;
					}
				}
			}
		}
	}
	
	
	public void TopBarWillBecomeHidden( float duration )
	{
		// Stops the easing loop first, so the end coroutine alone controls chunk positions.
		if (mainMoveCortouine != null)
			StopCoroutine(mainMoveCortouine);
		
		StartCoroutine(co_EndOreAnimation(duration));	
			
	}
	
	IEnumerator co_EndOreAnimation( float duration )
	{
		float timeToWait = duration;
		
		var waitForEndOfFrame = SFTimeController.WaitForEndOfFrame();
		
		// Pins the chunks to the target for duration seconds of gameplay time. With a duration of
		// 0 it still runs one frame, because the test is >= 0.
		while (timeToWait >= 0)
		{
			yield return waitForEndOfFrame;
			timeToWait -= SFTime.gameplayDeltaTime;
			
			for(int i = 0; i < oreChunks.Count; ++i)
			{
				if (oreChunks[i] != null && moveToTransform != null)
				{	
					oreChunks[i].transform.position = moveToTransform.transform.position;
					
				}
			}
		}
		
		// Then destroys every remaining chunk's object; the list still holds the references.
		for(int i = 0; i < oreChunks.Count; ++i)
		{
			if (oreChunks[i] != null)
				Destroy(oreChunks[i].gameObject);
		}
	}
	
}
