/*
 * Fades a skybox debris particle system in and out with level transitions. The emission rate
 * follows the transition percentage, and at the end of a transition a three-second animator,
 * stepped from Update, fades alpha and emission to zero from whatever rate was current. Setting up
 * the debris or starting a new fade first calls Complete on any fade still running.
 */
using UnityEngine;

/// <summary>
/// This is a space debris for skyboxes.
/// </summary>
public class SBSpaceDebrisEffectController : MonoBehaviour {

	SFAnimatedValueDelegated fadeAwayAnimator;
	float fadeAwayStartEmission;

	float fullNumberOfParticles = 500.0f;

	public ParticleSystem DebrisEmitter
	{
		get {
			return this.GetComponent<ParticleSystem>();
		}
	}


	// Update is called once per frame
	void Update () {
		// Resetting this every frame overrides the 500 initializer, so a transition percentage of
		// 1 gives a rate of 650.
		fullNumberOfParticles = 650.0f;
		if (fadeAwayAnimator != null) {
			if (fadeAwayAnimator.IsCompleted) {
				fadeAwayAnimator = null;
			} else {
				fadeAwayAnimator.Update();
			}
		}
	}

	#region SBVisualLevelBeginEndDelegate implementation

	public void WillBeginGameplayWithVisualData(SBGalaxyLocationVisualAssetModel skyboxVisualData)
	{
	}

	public void WillBeginNewLevelTransition()
	{
		SetupDebris();
	}
	
	public void WillEndLevelTransition()
	{			
		FadeAwayDebris ();
	}
	
	public void LevelTransitionSetToInOutPercentage(float percentage)
	{
		DebrisEmitter.SetEmissionRateSF(percentage * fullNumberOfParticles);
	}
	
	public void SkyboxTransitionWillBegin()
	{

	}

	public void WillBeginGameplayGalaxyMapTransition ()
	{

	}

	public void DidReturnFromGameplayGalaxyMapTransition ()
	{
		
	}
	#endregion

	void SetupDebris ()
	{
		if (fadeAwayAnimator != null) {
			fadeAwayAnimator.Complete(false);
		}
		DebrisEmitter.startColor = Color.white;
		DebrisEmitter.Play ();

	}

	void FadeAwayDebris ()
	{
		if (fadeAwayAnimator != null) {
			fadeAwayAnimator.Complete(false);
		}
		// The fade scales from the rate captured at its start; for example, starting at 400, a
		// percentage of 0.5 gives a rate of 200 and an alpha of 0.5.
		fadeAwayStartEmission = DebrisEmitter.GetEmissionRateSF();
		fadeAwayAnimator = new SFAnimatedValueDelegated (1.0f , 0.0f , 3.0f , SetFadeAwayToPercentage);

	}

	void SetFadeAwayToPercentage (float percentage)
	{
		DebrisEmitter.startColor = new Color(1.0f, 1.0f , 1.0f , percentage);
		DebrisEmitter.SetEmissionRateSF(percentage * fadeAwayStartEmission);
	}
}
