/*
 * Wraps an SBFieldEdgeEffectController, which SetupForFieldSize creates from four particle prefabs
 * and the level flags, and forwards edge, reflection and weapon-charge calls to it. The mesh
 * controller subscribes WaveModifierDidUpdateVertices to the wave modifier, so mesh updates reach
 * the edge effects. SetupForFieldSize must run before the forwarders, which dereference the inner
 * controller unchecked; Update and gizmo drawing skip while it is null.
 */
using UnityEngine;
using Shapes;

public class SBFieldReflectionEffectsController : MonoBehaviour
{
    [SerializeField] ParticleSystem EdgeEmissionEffectPrefab;
    [SerializeField] ParticleSystem EdgeReflectionEffectPrefab;
    [SerializeField] ParticleSystem EdgeEmissionEffectWithExternalForcesPrefab;
    [SerializeField] ParticleSystem EdgeReflectionEffectWithExternalForcesPrefab;
    public SBFieldMissileReflectionController MissileReflectionEffectPrefab;

    SBFieldEdgeEffectController edgeEffectController;

    /// <summary>
    /// Last color applied; ResetEdgeColor resends it.
    /// </summary>
    public Color edgeColor;
    public float emitterEmissionRate;

    /// <summary>
    /// When on, Update resends edgeColor every frame, so Inspector edits appear immediately.
    /// </summary>
    public bool updateInRealTime = false;

    public void SetupForFieldSize(float width, float depth, int vertexWidth, int vertexHeight, bool isBossLevel, bool isQuickplayLevel, SBOffscreenRenderersController offscreenRenderersController)
    {
        // A new inner controller replaces any earlier one each call; this component is passed in
        // as its owner.
        edgeEffectController = new SBFieldEdgeEffectController(EdgeEmissionEffectPrefab, 
                                                               EdgeReflectionEffectPrefab, 
                                                               EdgeEmissionEffectWithExternalForcesPrefab,
                                                               EdgeReflectionEffectWithExternalForcesPrefab,
                                                               isBossLevel, 
                                                               isQuickplayLevel, 
                                                               this, 
                                                               offscreenRenderersController);

        edgeEffectController.SetupForFieldSize(width, depth, vertexWidth, vertexHeight);
    }

    void OnDrawGizmosSelected()
    {
        if(edgeEffectController != null)
        {
            edgeEffectController.OnDrawGizmosSelected();
        }
    }

    public void WaveModifierDidUpdateVertices(Vector3[] vertices, int vertexWidth, int vertexHeight)
    {
        // Runs on every mesh vertex update once subscribed, so it needs SetupForFieldSize to have
        // run first.
        edgeEffectController.WaveModifierDidUpdateVertices(vertices, vertexWidth, vertexHeight);
    }

    public void SetEdgeEffectColor(Color c)
    {
        edgeColor = c;
        edgeEffectController.SetEdgeEffectColor(c);
    }

    public void EndEmissionForFrontEdge()
    {
        edgeEffectController.EndEmissionForFrontEdge();
    }

    public void EndEmissionForRearBounds()
    {
        edgeEffectController.EndEmissionForRearBounds();
    }

    public void PaddleWillBeginChargingWeapon(SBPaddleController paddleController, SBMissileShotController chargableWeapon)
    {
        edgeEffectController.PaddleWillBeginChargingWeapon(paddleController, chargableWeapon);
    }

    public SBFieldItemReflectionController BossWillBeginChargingWeapon(SBBossController bossController, SBMissileShotController chargableWeapon)
    {
        // Returns the inner controller's reflection object for the boss weapon to the caller.
        return edgeEffectController.BossWillBeginChargingWeapon(bossController, chargableWeapon);
    }

    public void EndAllReflections()
    {
        edgeEffectController.EndAllReflections();
    }

    void Update()
    {
        if(edgeEffectController != null)
        {
            // Weapon indicator effects are advanced each frame, but only after setup.
            edgeEffectController.UpdateWeaponIndicatorEffects();
        }
        if(updateInRealTime)
        {
            ResetEdgeColor();
        }
    }

    [ContextMenu("Reset Edge Color")]
    void ResetEdgeColor()
    {
        SetEdgeEffectColor(edgeColor);
    }
}
