/*
 * Runs the distant backdrop for one skybox. On Start it gathers the child star flares and gives
 * each one a refraction particle effect. It then creates a root holder object and starts a
 * coroutine that launches distant meteors across the view at random intervals. Distant meteors are
 * pooled: once one is past its expected exit time and no longer visible, it is deactivated and
 * queued for reuse. All distant meteors share three instanced materials, so
 * SetBackgroundVisualsToVisibility fades every one of them with a single tint change while scaling
 * the flares. WillBeDestroyed releases those materials and the holder object, together with the
 * meteors parented under it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Random = UnityEngine.Random;

public class SBBackgroundDistantVisualsController : SFUnityMonoBehaviour
{
    /// <summary>
    /// Star flares this object controls. PrepAndGatherFlares replaces the inspector contents with
    /// the ProFlare components found on direct children.
    /// </summary>
    public ProFlare[] proFlares;
    /// <summary>
    /// Used only when greater than zero; otherwise the refraction prefab keeps its own start size.
    /// </summary>
    public float starRefractionSizeOverride;

    public SBMeteorVisualController nearbyMeteorPrefab;
    public SBDistantMeteorVisualController distanceMeteorPrefab;
    public ProFlare meteorFlarePrefab;
    public bool enableDistantPointCalculator;
    
    /// <summary>
    /// Pool bookkeeping. A spawned distant meteor is added to both active lists. When recycled, it
    /// leaves both lists and joins meteorsReadyForReuse, which the spawn loop drains from index 0
    /// before instantiating new ones.
    /// </summary>
    private List<SBDistantBackgroundObjectController> allActiveBackgroundObjects = new List<SBDistantBackgroundObjectController>();
    private List<SBDistantMeteorVisualController> activeDistantMeteors = new List<SBDistantMeteorVisualController>();
    private List<SBDistantMeteorVisualController> meteorsReadyForReuse = new List<SBDistantMeteorVisualController>();

    public UnityEngine.Color meteorColorRangeLow = UnityEngine.Color.white;
    public UnityEngine.Color meteorColorRangeHigh = UnityEngine.Color.white;
    /// <summary>
    /// Clear is treated as "no override". PrepAndGatherFlares then uses the midpoint of the meteor
    /// colour range at full alpha.
    /// </summary>
    public UnityEngine.Color starRefractionColorOverride = UnityEngine.Color.clear;

    private UnityEngine.Color nearMeteorColor
    {
        get { return meteorColorRangeLow; }
    }

    private SBGalaxyLocationVisualAssetModel skyboxVisualData { get; set; }
    /// <summary>
    /// A root object at the world origin. Because the parent controller moves this object every
    /// frame, meteors parented here instead keep travelling in world space.
    /// </summary>
    public Transform transformForNonForcedDistantObjects { get; private set; }

    /// <summary>
    /// Assigned by SBBackgroundVisualsController right after instantiation. The spawn coroutine
    /// falls back to a scene search when it is still null.
    /// </summary>
    public Camera mainCamera { private get; set; }

    public bool IsForMainMenu { get; set; }

    private void Start() {
        // Flares are gathered before anything else, so proFlares holds the child flares from here
        // on.
        PrepAndGatherFlares();

        transformForNonForcedDistantObjects = new GameObject(name + " - Non Distant").transform;
        transformForNonForcedDistantObjects.transform.position = Vector3.zero;
        transformForNonForcedDistantObjects.transform.rotation = Quaternion.identity;
        
        StartCoroutine(co_BeginSpawnBackgroundMeteors());
    }

    /// <summary>
    /// Must run before NewNearbyMeteor is asked for a flare, because that method reads
    /// skyboxVisualData without a null check.
    /// </summary>
    public void SetupWithSkyboxVisualData(SBGalaxyLocationVisualAssetModel skyboxVisualDataIn) {
        skyboxVisualData = skyboxVisualDataIn;

        // NullColor marks "no override", in which case the flares keep their existing tint.
        if (skyboxVisualDataIn.distantStarFlareOverrideColor != SFColorUtilities.NullColor) {
            for (int i = 0; i < proFlares.Length; ++i) {
                if (proFlares[i] != null) {
                    proFlares[i].GlobalTintColor = skyboxVisualDataIn.distantStarFlareOverrideColor;
                }
            }
        }
    }

    private void Update() {
    }

    /// <summary>
    /// Only the bookkeeping lists are cleared here. The meteor objects are children of the holder
    /// and are destroyed along with it.
    /// </summary>
    public void WillBeDestroyed()
    {
        allActiveBackgroundObjects.Clear();
        activeDistantMeteors.Clear();
        meteorsReadyForReuse.Clear();

        if (distantMeteorMainMaterial != null) { UnityEngine.Object.Destroy(distantMeteorMainMaterial); distantMeteorMainMaterial = null; }
        if (distantMeteorSecondaryMaterial != null) { UnityEngine.Object.Destroy(distantMeteorSecondaryMaterial); distantMeteorSecondaryMaterial = null; }
        if (distantMeteorThirdaryMaterial != null) { UnityEngine.Object.Destroy(distantMeteorThirdaryMaterial); distantMeteorThirdaryMaterial = null; }

        if (transformForNonForcedDistantObjects != null)
        {
            UnityEngine.Object.Destroy(transformForNonForcedDistantObjects.gameObject);
        }
    }

    /// <summary>
    /// The spawn loop casts random ints 0 to 3 onto these values, so the declaration order and
    /// count of four must stay as they are.
    /// </summary>
    private enum SBSideOfScreenType
    {
        Left,
        Top,
        Right,
        Bottom
    }

    /// <summary>
    /// Takes a meteor from the shared nearby-meteor pool and tints it with the low end of the
    /// colour range. A reused meteor may already carry a flare: it is reactivated rather than added
    /// again, and scale 75 is applied only when a flare is first attached. When no flare is
    /// requested, any existing flare is switched off. With parented true, the meteor goes under the
    /// world-space holder.
    /// </summary>
    public SBMeteorVisualController NewNearbyMeteor(bool withFlare, bool parented = false)
    {
        SBMeteorVisualController newMeteor = SBObjectCache.SharedInstance.NearyByMeteorVisualObjectPool.NewObjectInstance();
        newMeteor.SetColor(nearMeteorColor);

        if (withFlare)
        {
            if (newMeteor.FlareEffect == null) {
                newMeteor.FlareEffect = SBObjectCache.SharedInstance.CachedNearbyMeteorFlare();
                newMeteor.FlareEffect.GlobalScale = 75;


                SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(newMeteor.FlareEffect.gameObject, newMeteor.gameObject);
            }
            else
            {
                newMeteor.FlareEffect.gameObject.SetActive(true);
            }

            if (skyboxVisualData.meteorFlareOverrideColor != SFColorUtilities.NullColor) {
                newMeteor.FlareEffect.GlobalTintColor = skyboxVisualData.meteorFlareOverrideColor;
            }
        }
        else
        {
            if (newMeteor.FlareEffect != null) {
                newMeteor.FlareEffect.gameObject.SetActive(false);
            }
        }

        if (parented)
        {
            newMeteor.transform.parent = transformForNonForcedDistantObjects;
        }

        return newMeteor;
    }

    public void RemoveNearMeteorAfterDuration(SBMeteorVisualController nearMeteor, float duration)
    {
        StartCoroutine (co_RemoveNearMeteorAfterDuration(nearMeteor, duration));
    }

    /// <summary>
    /// Waits through SFTimeController before removing the meteor, so the delay follows that
    /// controller's timing rather than a plain WaitForSeconds.
    /// </summary>
    IEnumerator co_RemoveNearMeteorAfterDuration(SBMeteorVisualController nearMeteor, float duration) {
        yield return SFTimeController.WaitForSeconds(duration);

        RemoveNearMeteor(nearMeteor);
    }

    public void RemoveNearMeteor(SBMeteorVisualController nearMeteor)
    {
        UnityEngine.Object.Destroy(nearMeteor.gameObject);
    }

    public void BackgroundVisualEffectShouldBeRemoved(SBVisualEffectObjectController visualEffectController)
    {
        visualEffectController.DisableVisual();
    }

    // Off Screen Meteor Spawning

    IEnumerator co_BeginSpawnBackgroundMeteors() {
        // Fallback for when no camera was assigned; the warning is logged every time the fallback
        // is taken.
        if (mainCamera == null) {
            var mainCamObj = GameObject.Find("_MainCamera");
            mainCamera = mainCamObj != null ? mainCamObj.GetComponent<Camera>() : null;
            Debug.LogWarning("Need to set main camera, instead of using GameObject.Find...");
        }
        
        if (distanceMeteorPrefab == null) {
            Debug.LogWarning("distanceMeteorPrefab is null, can't spawn meteors");
            yield break;
        }
        
        if (mainCamera == null) {
            Debug.LogWarning("mainCamera is null, can't spawn meteors");
            yield break;
        }
        
        // Loops for as long as the coroutine lives. Each pass either spawns one meteor and waits
        // about 3 seconds, or skips spawning and rechecks after 5 seconds.
        while (true) {
            // Spawning happens only on a capable performance tier (the call is also told whether
            // the current system is the final one) or at the highest graphics setting.
            if (SBPerformanceSettings.PerformanceTierIsEqualOrGreaterThan(SBDevicePerformanceTier.iPhone5S_GenOrEquiv, SBDataModelController.SharedInstance.CurrentSystemLocation().SystemLocationType == SBGalaxyLocationType.FinalSystem) || SBSettingsController.GraphicsLevelSetting() == SBSettingsController.GraphicsLevelSettingType.DistortionPlusBeautify) {
                // Recycling runs first, so any meteors freed on this pass can be reused right
                // away.
                SearchForDistanceMeteorsToRecycle();
                
                SBDistantMeteorVisualController newDistantMeteor;
                if (meteorsReadyForReuse.Count == 0) {
                    // Fresh instances cache their three renderers once. Pooled instances keep them
                    // from their first spawn.
                    newDistantMeteor = Instantiate(distanceMeteorPrefab);
                    
                    newDistantMeteor.MainRenderer = newDistantMeteor.GetComponent<Renderer>();
                    
                    newDistantMeteor.GlowTrailRenderer = newDistantMeteor.GlowTrail.GetComponent<Renderer>();
                    
                    newDistantMeteor.HeadRenderer = newDistantMeteor.Head.GetComponent<Renderer>();
                }
                else {
                    newDistantMeteor = meteorsReadyForReuse[0];
                    meteorsReadyForReuse.RemoveAt(0);
                }
                
                // The three materials are cloned from the first meteor's shared materials and
                // reset to white. Every meteor is then pointed at the same clones, so a later tint
                // change reaches them all.
                if (distantMeteorMainMaterial == null || distantMeteorSecondaryMaterial == null || distantMeteorThirdaryMaterial == null) {
                    distantMeteorMainMaterial = Instantiate(newDistantMeteor.GetComponent<Renderer>().sharedMaterial);
                    distantMeteorSecondaryMaterial = Instantiate(newDistantMeteor.GlowTrail.GetComponent<Renderer>().sharedMaterial);
                    distantMeteorThirdaryMaterial = Instantiate(newDistantMeteor.Head.GetComponent<Renderer>().sharedMaterial);
                    
                    SFUnityMaterialUtilities.SetTintColorOfMaterial(Color.white, distantMeteorMainMaterial);
                    SFUnityMaterialUtilities.SetTintColorOfMaterial(Color.white, distantMeteorSecondaryMaterial);
                    SFUnityMaterialUtilities.SetTintColorOfMaterial(Color.white, distantMeteorThirdaryMaterial);
                }
                
                newDistantMeteor.MainRenderer.sharedMaterial = distantMeteorMainMaterial;
                newDistantMeteor.GlowTrailRenderer.sharedMaterial = distantMeteorSecondaryMaterial;
                newDistantMeteor.HeadRenderer.sharedMaterial = distantMeteorThirdaryMaterial;
                
                int randomStartInt = SFMath.RandomIntWithinRangeInclusive(0, 3);
                int randomEndInt = SFMath.RandomIntWithinRangeInclusive(0, 3);
                // Forces different start and end sides so a meteor crosses the view. For example,
                // start 2 and end 2 give end 3, and start 3 and end 3 wrap to end 0.
                if (randomStartInt == randomEndInt) {
                    randomEndInt = (randomEndInt + 1) % 4;
                }
                SBSideOfScreenType randomStartSide = (SBSideOfScreenType)(randomStartInt);
                SBSideOfScreenType randomEndSide = (SBSideOfScreenType)(randomEndInt);
                
                float minDist = 750;
                float maxDist = 1500;
                // The distance is used as the depth of both screen points. For example, 1125 lies
                // halfway, giving distanceRangePercentage 0.5.
                float distanceValue = SFMath.RandomWithinRange(minDist, maxDist);
                float distanceRangePercentage = SFMath.PercentageOfValueBetweenValues(distanceValue, minDist, maxDist);
                
                Vector3 startScreenPoint = RandomSideOfScreenPosition(randomStartSide, distanceValue);
                Vector3 endScreenPoint = RandomSideOfScreenPosition(randomEndSide, distanceValue);
                
                // ScreenToWorldPoint reads z as the distance from the camera, so both endpoints
                // lie on the same depth plane.
                Vector3 worldStartPos = mainCamera.ScreenToWorldPoint(startScreenPoint);
                Vector3 worldEndPos = mainCamera.ScreenToWorldPoint(endScreenPoint);
                
                newDistantMeteor.transform.position = worldStartPos;
                
                float velocityForMeteor = SFMath.RandomWithinRange(80, 160);
                newDistantMeteor.MovementRigidbody.velocity = SFMath.VectorFromPointToPoint(worldStartPos, worldEndPos).normalized * velocityForMeteor;
                
                // The time to cross from start to end. For example, 1200 units at speed 100 takes
                // 12 seconds. The result is stored so recycling can skip meteors that may still be
                // on their way.
                float timeToEndPos = Vector3.Distance(worldStartPos, worldEndPos) / velocityForMeteor;
                newDistantMeteor.NextExpectedHiddenTime = (SFTime.gameplayTime + timeToEndPos);
                
                newDistantMeteor.SetSizeScale(SFMath.RandomWithinRange(0.5f, 1.5f));
                
                newDistantMeteor.SetScaleTrailLength(SFMath.RandomWithinRange(0.5f, 1.5f));
                
                newDistantMeteor.SetColor(Color.Lerp(meteorColorRangeLow, meteorColorRangeHigh, SFMath.Random0to1()));
                
                // Nearer meteors are brighter: the 750 end of the range maps to 1.0 and the 1500
                // end maps to 0.2.
                newDistantMeteor.SetVisibilityPercentage(SFMath.ValueAtPercentageBetweenValues(distanceRangePercentage, 1.0f, 0.2f)); // note: 0.2 min visibility
                
                newDistantMeteor.transform.parent = transformForNonForcedDistantObjects;
                
                newDistantMeteor.gameObject.SetActive(true);
                
                allActiveBackgroundObjects.Add(newDistantMeteor);
                activeDistantMeteors.Add(newDistantMeteor);
                
                yield return SFTimeController.WaitForSeconds(SFMath.RandomFromValueWithDeviation(3, 1.5f), false);
            }
            else {
                yield return SFTimeController.WaitForSeconds(5);
            }
        }
    }

    void SearchForDistanceMeteorsToRecycle() {
        // Iterates backwards so that RemoveAt(i) does not shift entries that have not been checked
        // yet.
        for (int i = activeDistantMeteors.Count - 1; 0 <= i; i--) {
            var candidateMeteor = activeDistantMeteors[i];
            // Both conditions are needed: a meteor that is still visible, or whose crossing time
            // has not passed, stays active.
            if (SFTime.gameplayTime > candidateMeteor.NextExpectedHiddenTime && candidateMeteor.IsVisible == false) {
                Log("Recycling Meteor at frame count: " + Time.frameCount, candidateMeteor);
                
                candidateMeteor.gameObject.SetActive(false);
                meteorsReadyForReuse.Add(candidateMeteor);
                allActiveBackgroundObjects.Remove(candidateMeteor);
                activeDistantMeteors.RemoveAt(i);
            }
            else if (SFMath.DistanceIsLessThanLength(candidateMeteor.transform.position, mainCamera.transform.position, 600)) // note: 600 from where I figured it out last (used to do visible off screen checks with OnBecameVisible)
            {
                // Meteors that come within 600 units of the camera stop emitting but stay in the
                // active list until the recycle condition holds.
                candidateMeteor.DisableVisual();
            }
        }
    }

    /// <summary>
    /// Returns a screen-space point just outside the given edge, with z set to depth. The offset is
    /// 10% of the screen size past the edge, while the position along the edge is randomised around
    /// its centre within 85% of the half-length. For example, at 1920 wide, Left gives x = -192 and
    /// Right gives x = 2112. Screen.width / 2 uses integer division, so a width of 1081 yields a
    /// centre of 540.
    /// </summary>
    Vector3 RandomSideOfScreenPosition(SBSideOfScreenType sideOfScreen, float depth, float offscreenBufferPercentage = 0.1f, float sideLengthBuffer = 0.15f) {
        float halrWidthWithBuffer = (Screen.width / 2) * (1 - sideLengthBuffer);
        float halfHeightWithBuffer = (Screen.height / 2) * (1 - sideLengthBuffer);
        
        if (sideOfScreen == SBSideOfScreenType.Left) {
            return new Vector3((-offscreenBufferPercentage * Screen.width), SFMath.RandomFromValueWithDeviation((Screen.height / 2), halfHeightWithBuffer), depth);
        }
        else if (sideOfScreen == SBSideOfScreenType.Right) {
            return new Vector3(((1 + offscreenBufferPercentage) * Screen.width), SFMath.RandomFromValueWithDeviation((Screen.height / 2), halfHeightWithBuffer), depth);
        }
        else if (sideOfScreen == SBSideOfScreenType.Top) {
            return new Vector3(SFMath.RandomFromValueWithDeviation((Screen.width / 2), halrWidthWithBuffer), (1 + offscreenBufferPercentage) * Screen.height, depth);
        }
        else if (sideOfScreen == SBSideOfScreenType.Bottom) {
            return new Vector3(SFMath.RandomFromValueWithDeviation((Screen.width / 2), halrWidthWithBuffer), -offscreenBufferPercentage * Screen.height, depth);
        }
        else {
            Debug.LogWarning("wtf? Unknown side: " + sideOfScreen);
            return Vector3.zero;
        }
    }

    public void WillBeginTransitioningToGalaxyMap()
    {
    }

    public void WillBeginTransitioningAwayFromGalaxyMap()
    {
    }

    /// <summary>
    /// Scales the flares and fades the distant meteors together.
    /// </summary>
    public void SetBackgroundVisualsToVisibility(float visibilityPercentage)
    {
        // Captures each flare's original scale once, so repeated calls scale from the originals
        // rather than compounding. The cache is rebuilt only when the flare count changes, and
        // null flares leave 0 in their slot.
        if (originalFlareScaleValues == null || (originalFlareScaleValues != null && originalFlareScaleValues.Length != proFlares.Length)) {
            originalFlareScaleValues = new float[proFlares.Length];
            for (int i = 0; i < proFlares.Length; ++i) {
                if (proFlares[i] != null) {
                    originalFlareScaleValues[i] = proFlares[i].GlobalScale;
                }
            }
        }
        
        // Rescales the input so that 0.1 maps to 0 and 0.7 maps to 1. For example, 0.4 becomes
        // (0.4 - 0.1) / 0.6 = 0.5.
        visibilityPercentage = SFMath.PercentageOfValueBetweenValues(visibilityPercentage, 0.1f, 0.7f);
        
        // The shared materials exist only after the spawn loop first creates them; until then,
        // only the flares are scaled.
        if (distantMeteorMainMaterial != null && distantMeteorSecondaryMaterial != null && distantMeteorThirdaryMaterial != null) {
            Color visibilityColor = new Color(1, 1, 1, visibilityPercentage);
            
            SFUnityMaterialUtilities.SetTintColorOfMaterial(visibilityColor, distantMeteorMainMaterial);
            SFUnityMaterialUtilities.SetTintColorOfMaterial(visibilityColor, distantMeteorSecondaryMaterial);
            SFUnityMaterialUtilities.SetTintColorOfMaterial(visibilityColor, distantMeteorThirdaryMaterial);
        }

        if (originalFlareScaleValues.Length == proFlares.Length) {
            for (int i = 0; i < proFlares.Length; ++i) {
                if (proFlares[i] != null) {
                    proFlares[i].GlobalScale = visibilityPercentage * originalFlareScaleValues[i];
                }
            }
        }
    }

    void UpdateDistancePointCalculator () {
    }

    /// <summary>
    /// Also available from the inspector context menu, so it can be run in the editor.
    /// </summary>
    [ContextMenu ("Prep and Gather Flares")]
    void PrepAndGatherFlares () {
        List<ProFlare> flares = new List<ProFlare>();

        var starRefractionColor = starRefractionColorOverride;
        if (starRefractionColor == Color.clear) {
            starRefractionColor = Color.Lerp(meteorColorRangeLow, meteorColorRangeHigh, 0.5f);
            starRefractionColor.a = 1.0f;
        }

        // Only direct children are checked; deeper flares are ignored.
        for (int i = 0; i < transform.childCount; ++i) {
            var proFlare = transform.GetChild(i).GetComponent<ProFlare>();
            if (proFlare) {
                // Puts each flare on the occlusion layer and has it raycast against that layer and
                // Blocks, so blocks can hide it.
                proFlare.gameObject.layer = (int)SBUnityLayers.ProFlareOcclusion;
                proFlare.RaycastPhysics = true;
                proFlare.mask = SBTypes.LayerMaskForLayers(SBUnityLayers.ProFlareOcclusion, SBUnityLayers.Blocks);
                proFlare.useDistanceFade = false;
                
                flares.Add(proFlare);

                bool containsRefractionEffect = false;
                for (int j = 0; j < proFlare.transform.childCount; ++j) {
                    // Detection relies on a child whose name contains this text, which prevents a
                    // second refraction effect when this method runs again.
                    if (proFlare.transform.GetChild(j).name.Contains("Distant Star Refraction Emitter")) {
                        containsRefractionEffect = true;
                    }
                }

                if (containsRefractionEffect == false) {
                    var newEffect = SBObjectCache.SharedInstance.NewDistantStarRefractionPrefab();
                    newEffect.startColor = starRefractionColor;
                    
                    if (starRefractionSizeOverride > 0) {
                        newEffect.startSize = starRefractionSizeOverride;
                    }

                    SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(newEffect.transform, proFlare.transform);

                }
            }
        }

        proFlares = flares.ToArray();
    }

    [ContextMenu ("Colorize Star Flares")]
    void ColorizeStarFlares () {
    }

    /// <summary>
    /// Shared clones created by the spawn loop. They are destroyed in WillBeDestroyed.
    /// </summary>
    private Material distantMeteorMainMaterial;
    private Material distantMeteorSecondaryMaterial;
    private Material distantMeteorThirdaryMaterial;
    /// <summary>
    /// Original GlobalScale of each entry in proFlares, indexed the same way.
    /// </summary>
    private float[] originalFlareScaleValues;
}
