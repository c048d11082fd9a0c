/*
 * A pickup released from a block, either a health increase or a weapon charge.
 * SetupAtGameAreaPosition sets the pickup's type, position and emitter look. For health, it builds
 * a child holder with three red ore chunks placed in a circle. Update keeps the pickup near its
 * start line, spins the chunk holder, and shrinks the chunks while fading. ShouldFadeAway disables
 * collision, stops the emitters and schedules destruction. GetAndClearOreChunksArray hands the
 * chunks to the caller and empties the list, so fading no longer touches them.
 */
using UnityEngine;
using System.Collections.Generic;

public class SBBlockHealthCollectableController : SBBlockCollectableItemController
{
	public ParticleSystem MainEmitter;
	public ParticleSystem ReflectEmitter;

	/// <summary>
	/// This stays null for weapon charges, so only health pickups spin chunks.
	/// </summary>
	GameObject oreChunksParentObject;
    List<SBIridiumOreObject> OreChunkObjects = new List<SBIridiumOreObject>();

    bool isFadingAway = false;
    
    Vector3 startPos;

    SBCollectableItemType collectableItemType;

	// Use this for initialization
	void Start ()
	{
        startPos = transform.localPosition;

        var thisRigidBody = GetComponent<Rigidbody>();
        if (thisRigidBody != null)
        {
            // High drag and mass slow the body, while FixedUpdateCheckDownVelocity handles the
            // fall speed.
            thisRigidBody.drag = 10f;
            thisRigidBody.mass = 5f;
        }
        else
        {
            Debug.LogWarning("rigidbody null!");
        }
	}

    public override SBCollectableItemType CollectableItemType()
    {
        return collectableItemType;
    }
	
	// Update is called once per frame
	void Update ()
	{
	    const float maxDiff = 0.05f;
        // Once local y drifts past 0.05, y snaps to 0 and x snaps back to its start value. z is
        // left free.
        if (Mathf.Abs(transform.localPosition.y) > maxDiff)
        {
	        transform.localPosition = new Vector3(startPos.x, 0, transform.localPosition.z);
        }

        if(oreChunksParentObject != null)
        {
            const float speed = 360f;
    		// The holder turns 360 degrees per gameplay second on each axis.
    		oreChunksParentObject.transform.Rotate(new Vector3(1f, 1f, 1f) * speed * SFTime.gameplayDeltaTime);
        }
        
        if(isFadingAway)
        {
			if(OreChunkObjects != null)
				for(int i=0; i<OreChunkObjects.Count; i++)
				{
					var iridiumForDino = OreChunkObjects[i];
                    if ((iridiumForDino != null) && (iridiumForDino.gameObject.activeSelf))
					{
                        // A chunk shrinks by 2 units per second, so one at scale 1 disappears in
                        // 0.5s. It is deactivated once x reaches 0 or below.
                        iridiumForDino.transform.localScale -= Vector3.one * 2f * SFTime.gameplayDeltaTime;
						if(iridiumForDino.transform.localScale.x <= 0)
						{
							iridiumForDino.gameObject.SetActive(false);
						}
					}
				}
        }
        
	}

    public void SetupAsHealthIncreaseFromBlock(SBBlockController blockController)
    {
        SetupAtGameAreaPosition(blockController.GameAreaPosition(), SBCollectableItemType.HealthIncrease);
    }

    public void SetupAtGameAreaPosition(Vector3 gameAreaPosition, SBCollectableItemType colletableItemTypeIn)
    {
        collectableItemType = colletableItemTypeIn;
        
        transform.localPosition = gameAreaPosition;
        
        float particleSpeed = 1.7f;
        ReflectEmitter.playbackSpeed = particleSpeed;
        MainEmitter.playbackSpeed = particleSpeed;

        if (colletableItemTypeIn == SBCollectableItemType.WeaponCharge)
        {
            // Weapon charges share one warm color across both emitters and use a larger main
            // particle.
            ReflectEmitter.startColor = MainEmitter.startColor = new Color(1f, 0.846044695f, 0.514705896f, 1f);
            MainEmitter.startSize = 0.4f;
        }
        else if (colletableItemTypeIn == SBCollectableItemType.HealthIncrease)
        {
            MainEmitter.startSize = 0.2f;

            oreChunksParentObject = new GameObject("Health Ore Chunks");

            SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(oreChunksParentObject, gameObject);

            // Three chunks are placed 120 degrees apart on a circle of radius 0.35. Example: i = 1
            // lands at about (-0.175, 0.303).
            var iridiumForDinoCount = 3;
            for (int i = 0; i < iridiumForDinoCount; i++)
            {
                var iridiumForDino = SBObjectCache.SharedInstance.NewIridiumOreObjectWithGlow();
                SFUnityMaterialUtilities.SetMainColorOfMaterial(Color.red, iridiumForDino.GetComponent<Renderer>().material);
                SFUnityMaterialUtilities.SetReflectionColorOfMaterial(new Color(1.0f, 0.27941177f, 0.27941177f, 1.0f), iridiumForDino.GetComponent<Renderer>().material);
                iridiumForDino.transform.parent = oreChunksParentObject.transform;
                var angle = i * Mathf.PI*2f / iridiumForDinoCount;
                iridiumForDino.transform.localPosition = new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0) * 0.35f;
                OreChunkObjects.Add(iridiumForDino);
            }
        }
        else
        {
            Debug.LogWarning("Unknown collectable item type... " + colletableItemTypeIn);
        }
    }

    void FixedUpdate()
    {
        FixedUpdateCheckDownVelocity();
    }
    
    /// <summary>
    /// Every health pickup restores the same fixed amount.
    /// </summary>
    public float HealthIncreaseAmount()
    {
        return 0.5f;
    }

    /// <summary>
    /// Unknown types fall back to the health speed of 5.
    /// </summary>
    protected override float DownwardSpeed()
    {
        if(collectableItemType == SBCollectableItemType.HealthIncrease)
        {
            return 5f;
        }
        else if(collectableItemType == SBCollectableItemType.WeaponCharge)
        {
            return 2.5f;
        }
        return 5f;
    }
    
    /// <summary>
    /// Callers take ownership of the chunks, and later fading or scaling in Update no longer
    /// applies to them.
    /// </summary>
    public SBIridiumOreObject[] GetAndClearOreChunksArray()
    {
    	var arrayToReturn =  OreChunkObjects.ToArray();
    	
    	OreChunkObjects.Clear();
    	
		return arrayToReturn;
    }
    
    /// <summary>
    /// Stops collection and emission right away. The chunks shrink during the 1.5s before
    /// destruction.
    /// </summary>
    public override void ShouldFadeAway()
    {
        isFadingAway = true;
        GetComponent<Collider>().enabled = false;
		MainEmitter.Stop();
		ReflectEmitter.Stop();
        DestroyAfterDelay(1.5f);
    }
}
