/*
 * Keeps an electric field around its transform. Each frame it finds alive blocks that react to
 * Electro damage within areaRadius and gives each an arc, up to maxArcs, from the game area's
 * FieldElectroEffectController. Blocks with an arc take damagePerSecond scaled by gameplay delta
 * time, and a block that leaves the radius loses its arc. BeginElectroArea must be called first;
 * until then gameAreaController is null and Update does nothing. Arcs are tracked in
 * addedElectroArcs and destroyed through the same controller on reset, on WillBeDestroyed and on
 * disable.
 */
using UnityEngine;
using System.Collections.Generic;

public class SBElectroArcAreaEffectController : MonoBehaviour
{
    private SBGameAreaController gameAreaController;
    private float areaRadius;

    private List<SBElectroArcEffectController> addedElectroArcs = new List<SBElectroArcEffectController>();
    private int maxArcs;
    private float arcHeights;
    private float damagePerSecond;

    // Electric audio for the detonation
    public AudioSource electricAudioSource;

    public void BeginElectroArea(SBGameAreaController gameAreaControllerIn, float arcHeightsIn, float areaRadiusIn, float dmgPerSecIn, int maxArcsIn)
    {
        // Reset ourselves
        RemoveAllElectroArcs();

        gameAreaController = gameAreaControllerIn;
        areaRadius = areaRadiusIn;
        maxArcs = maxArcsIn;
        arcHeights = arcHeightsIn;
        damagePerSecond = dmgPerSecIn;
    }

    #region UnityEvents
    void Update()
    {
        if (gameAreaController != null)
        {
            // Arcs
            // null until we hit anything
            List<SBBlockController> damagedBlocks = null;
            foreach (SBBlockController blockController in gameAreaController.BlockControllers)
            {
                if (blockController != null && blockController.IsAlive && blockController.ReactsToDamageType(SBDamageType.Electro))
                {
                    SBElectroArcEffectController electoEffect = ElectroArcForBlockController(blockController);
                    // Are we within the radius of the area?
                    if ((transform.position - blockController.BlockGameObject.transform.position).sqrMagnitude <= areaRadius * areaRadius)
                    {
                        // Do we need to add a new beam?
                        if(electoEffect == null && addedElectroArcs.Count < maxArcs)
                        {
                            electoEffect = AddNewElectroArcTowardsBlockController(blockController);
                        }
                        // Damage
                        if(electoEffect != null && damagePerSecond > 0)
                        {
                            if(damagedBlocks == null)
                            {
                                // The list is only allocated on the first hit, so frames with no
                                // hits allocate nothing.
                                damagedBlocks = new List<SBBlockController>();
                            }
                            damagedBlocks.Add(blockController);
                        }
                    }
                    else if(electoEffect != null)
                    {
                        RemoveElectroEffect(electoEffect);
                    }
                }
            }

            // Do damage
            if(damagedBlocks != null)
            {
                foreach (SBBlockController blockController in damagedBlocks)
                {
                    // Damage is applied after the scan, scaled per frame: 10 per second at a delta
                    // of 0.02 deals 0.2.
                    blockController.HitWithDamage(damagePerSecond * SFTime.gameplayDeltaTime, SBDamageType.Electro);
                }
            }
            
            // Set electric pitch and volume nicely
            if (electricAudioSource != null)
            {
                electricAudioSource.pitch = 1.11f;
                electricAudioSource.volume = 0.8f;
            }

            // Death - at the moment just checking arcs
            foreach(SBElectroArcEffectController electroEffect in addedElectroArcs)
            {
                // Removes an arc whose target block is gone or inactive. The return after one
                // removal stops the foreach from continuing over a list it just changed, so any
                // other stale arcs are removed on later frames.
                if (electroEffect.EndToTransform == null || (electroEffect.EndToTransform != null && !electroEffect.EndToTransform.gameObject.activeInHierarchy))
                {
                    RemoveElectroEffect(electroEffect);
                    return;
                }
            }
        }
    }
    #endregion

    #region helpers
    SBElectroArcEffectController ElectroArcForBlockController(SBBlockController blockController)
    {
        foreach (SBElectroArcEffectController electroEffect in addedElectroArcs)
        {
            // Matching GameObjects
            if (electroEffect.EndToTransform == blockController.BlockGameObject.transform)
            {
                // Matches by the block's transform and returns the first arc aimed at it.
                return electroEffect;
            }
        }
        return null;
    }

    SBElectroArcEffectController AddNewElectroArcTowardsBlockController(SBBlockController blockController)
    {
        // The arc runs from this transform to the block, with the stored arc height.
        SBElectroArcEffectController newElectroEffect = gameAreaController.FieldElectroEffectController.NewEllipticalArc(transform, blockController.BlockGameObject.transform, arcHeights);
        addedElectroArcs.Add(newElectroEffect);

        return newElectroEffect;
    }

    void RemoveElectroEffect(SBElectroArcEffectController electroEffect)
    {
        gameAreaController.FieldElectroEffectController.DestroyElectroArcEffect(electroEffect);
        // The arc is destroyed through the controller and also dropped from the list, so the
        // maxArcs count frees up.
        addedElectroArcs.Remove(electroEffect);
    }

    void RemoveAllElectroArcs()
    {
        foreach(SBElectroArcEffectController electroEffect in addedElectroArcs)
        {
            gameAreaController.FieldElectroEffectController.DestroyElectroArcEffect(electroEffect);
        }
        addedElectroArcs.Clear();
    }
    #endregion

    #region SBElectroArcAreaEffectController
    public void WillBeDestroyed()
    {
        RemoveAllElectroArcs();
    }
    #endregion

    #region MonoBehavior
    void OnDisable()
    {
        // Disabling the area also clears its arcs, so none are left behind.
        RemoveAllElectroArcs();
    }
    #endregion
}
