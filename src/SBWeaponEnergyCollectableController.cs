/*
 * Runs a weapon-charge collectable that moves down the game area with physics and returns itself
 * to a shared object pool. SetupAtGameAreaPosition places it and colours its emitters. Update
 * keeps it on its plane and, once it has passed the middle of the field before the intro prompt
 * has been shown, flashes it and stops its fall. FixedUpdate passes velocity handling to the base
 * class. ShouldFadeAway disables its collider, stops the emitters and hands the object back to the
 * pool, either after a delay or at once.
 */
#region taken from SBWeaponEnergyCollectableController

using UnityEngine;

public class SBWeaponEnergyCollectableController : SBBlockCollectableItemController 
{
	public ParticleSystem MainEmitter;
	public ParticleSystem ReflectEmitter;

	public ParticleSystem ExplosionMainEmitter;
	public ParticleSystem ExplosionReflectEmitter;

	public AudioSource audioSource;
	public AudioClip collectedAudioClip;
	
	private Vector3 startPos;
	
	void Start()
	{
		// The x position saved here is the one Update snaps back to.
		startPos = transform.localPosition;
		
		Rigidbody body = GetComponent<Rigidbody>();
		if(body != null)
		{
			// High drag stops collisions from pushing the object far off its path.
			body.mass = 5f;
			body.drag = 10f;
		}
		else
		{
			Debug.LogWarning("rigidbody null!");
		}
	}
	
	public override SBCollectableItemType CollectableItemType()
	{
		return SBCollectableItemType.WeaponCharge;
	}
	
	void Update()
	{
		// Force the object to stay on its local Z axis
		if(Mathf.Abs(transform.localPosition.y) > 0.05f)
		{
			// Fires only when y drifts more than 0.05; x goes back to its start value and z is
			// kept, so the fall continues.
			transform.localPosition = new Vector3(startPos.x, 0, transform.localPosition.z);
		}
		

		
		if(GameplayContext != null)
		{
			// FieldDepth × 0.5, negated, marks the middle of the field along z.
			if(GameAreaPosition().z < -GameplayContext.GameAreaController.FieldDepth * 0.5f)
			{
				if(!SBDataSaveController.SharedInstance.HavePresentedPromptType(SBOneTimePromptType.WeaponEnergyMeteorIntro))
				{
					// Flashing effect, to draw the player's attention...
					MainEmitter.transform.localPosition = (int)(SFTime.gameplayTime * 7f) % 2 == 0 ? Vector3.zero : new Vector3(500f,500f,500f);
                    
					// With no downward speed the object waits here until the prompt has been
					// presented.
					DownwardSpeedScalar = 0f;
				}
			}
		}
	}
	
	public void SetupAtGameAreaPosition(Vector3 gameAreaPosition, Color coloring)
	{
		transform.localPosition = gameAreaPosition;

		MainEmitter.startColor = ReflectEmitter.startColor = coloring;
		MainEmitter.playbackSpeed = ReflectEmitter.playbackSpeed = 1.7f;
		
		MainEmitter.startSize = 0.4f;
		
		ReflectEmitter.startColor = coloring;
		
		ExplosionMainEmitter.startColor = coloring;
		ExplosionReflectEmitter.startColor = coloring;
	}
	
	void FixedUpdate()
	{
		FixedUpdateCheckDownVelocity();
	}
	
	protected override float DownwardSpeed ()
	{
		return 1.8f;
	}
    
    public void WasCollectedByPaddle(SBPaddleController paddleController)
    {
        audioSource.clip = collectedAudioClip;
        // Volume and pitch are set on each play because the source's clip is replaced here.
        audioSource.volume = 0.8f;
        audioSource.pitch = 0.75f;
        audioSource.Play();
    }

	public override void ShouldFadeAway ()
	{
		Collider col = GetComponent<Collider>();
		if(col != null)
		{
			// The collider is disabled first so the object cannot be collected again while it
			// fades.
			col.enabled = false;
		}


		MainEmitter.Stop();
		ReflectEmitter.Stop();

		if(this.enabled && this.gameObject.activeInHierarchy)
		{
            // The 1.5 second delay gives the stopped emitters time to fade before the object goes
            // back to the pool.
            PerformMethodAfterDelay(new SFUnityNoParameterMethod(() => {
            SBObjectCache.SharedInstance.WeaponEnergyCollectableObjectPool.DoneWithObjectInstance(this);
            return;
            }), 1.5f, false);

		}
		else
		{
			// A disabled or inactive object is returned to the pool at once instead of waiting for
			// a delay.
			SBObjectCache.SharedInstance.WeaponEnergyCollectableObjectPool.DoneWithObjectInstance(this);
		}
	}
}


#endregion
