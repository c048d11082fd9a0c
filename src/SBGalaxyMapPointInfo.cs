/*
 * Holds the state and visuals of one galaxy map system: the Vectrosity point circle, its path
 * lines, the sprite and focus quads, and the indicator cube, with animations driven by percentage
 * values. Appearance is animated through the three SetXToAnimationPercentage methods.
 * UpdateMapPointFocusAnimation produces a repeating pulse, and it is meant to run between
 * SwitchPointToFocusedMaterial and SwitchPointToUnfocusedMaterial, because the second call
 * restores the material the first one saved. SetupForAvailibility shows or hides the parts per
 * state, and WillBeDestroyed releases the Vectrosity lines.
 */
using UnityEngine;
using System.Collections.Generic;

public class SBGalaxyMapPointInfo
{
    /// <summary>
    /// Changes only through SetupForAvailibility and starts at the enum's default value.
    /// </summary>
    public SBGalaxyMapPointAvailibilityState AvailibilityState { get; private set; }

    public bool                 IsCurrentLocation           { get; set; }           
    public bool                 PreventIndicatePointAnimation { get; set; }

    public SBGalaxyMapSystemModel           SystemModel;

    public int                                      treeDepth;            
    public Vector3                                  SpritePosition; 
    public ParticleSystem                           FlashEmitter;
    public int                                      FlashEmitterTimeOffset;
    public GameObject                               MapPointQuad;
    public GameObject                               MapPointFocusQuad;
    public Vectrosity.VectorLine                    VectorPoint;
    
    /// <summary>
    /// Full-length end point of each path, indexed like VectorPaths. It is filled on the first path
    /// animation, so later percentages always scale from the original length and not from an
    /// already shortened line.
    /// </summary>
    private Vector3[]              VectorPathEndPoints = null;
    public List<Vectrosity.VectorLine>              VectorPaths = new List<Vectrosity.VectorLine>();
    public SBGalaxyMapPointInputResponder              IndicatorCube;
    
    
    public float VectorPointSizePercentage { get; private set; }
    public bool HasFocus { get; set; }
    public bool IsReleasingFocus { get; set; }
    
    /// <summary>
    /// Subtracted from menu time in the focus pulse, so points with different offsets pulse out of
    /// phase.
    /// </summary>
    public float timeOffset;
    
    // Circular indicator
    private float circularRadius = 0.07f;
    private int circleSegs = 8;
    
    public void SetIndicatorPointToAnimationPercentage(float percentage)
    {
        // When set, the cube keeps whatever scale it has. Otherwise IndicatorCube must be
        // assigned, since it is used without a null check.
        if(PreventIndicatePointAnimation)
        {
            return;
        }
        IndicatorCube.AnimateScaleToPercentage(percentage);
    }
    
    public void SetVectorPointSizeToAnimationPercentage(float percentage)
    {
        // At a percentage of 0.5 the circle radius becomes 0.035 and the quad scale becomes 0.125.
        // The value is also stored so callers can read the current size.
        if(VectorPoint != null)
        {
            VectorPoint.MakeCircle(SpritePosition, Vector3.up, circularRadius * percentage, circleSegs);                            
        }
        if(MapPointQuad != null)
        {
            MapPointQuad.transform.localScale = Vector3.one * 0.25f * percentage;
        }
        
        VectorPointSizePercentage = percentage;
    }
    public void SetVectorPathLengthToAnimationPercentage(float percentage)
    {
        // The cache length is fixed at this first call to match the path count at that moment.
        if(VectorPathEndPoints == null) 
        {
            StoreVecorPathEndPoints();
        }
        
        Vector3 spritePosition = SpritePosition;
        
        for(int i = 0; i < VectorPaths.Count; ++i)
        {
            Vectrosity.VectorLine vectorPath = VectorPaths[i];
            Vector3 endPoint = VectorPathEndPoints[i];
            Vector3 moveVector = endPoint- spritePosition;
            // Only the second point of each line moves, interpolated from the sprite position (0)
            // to the cached end (1). For example, sprite (0,0,0), end (2,0,0) and 0.25 give
            // (0.5,0,0).
            vectorPath.points3[1] = spritePosition + (percentage * moveVector);                            
        }
    }
    private void StoreVecorPathEndPoints()
    {
        VectorPathEndPoints = new Vector3[VectorPaths.Count];
        for(int i = 0; i < VectorPaths.Count; ++i)
        {
            VectorPathEndPoints[i] = VectorPaths[i].points3[1];
        }
    }
    public float UpdateMapPointFocusAnimation(float bleepSpeed, float bleepDelayPercentage, float bleepAlpha, float bleepSize)
    {
        // Builds a repeating 0 to 1 pulse. Elapsed cycles are shifted by 0.67 times the delay and
        // reduced to their fractional part. The first bleepDelayPercentage of each cycle is held
        // at 0, and the rest is stretched back to 0 to 1. For example, speed 1, delay 0.25 and
        // 1.5s elapsed give 1.6675, then 0.6675, then 0.4175, and finally 0.4175/0.75 ≈ 0.557. A
        // negative fraction clamps to 0.
        float realBleepSpeed = (SFTime.menuTime - timeOffset) * bleepSpeed;
        realBleepSpeed += bleepDelayPercentage * 0.67f;
        float percentage = realBleepSpeed - (int) realBleepSpeed;
        percentage -= bleepDelayPercentage;
        if(percentage < 0)
        {
            percentage = 0;
        }
        else
        {
            percentage /= (1.0f - bleepDelayPercentage);
        }
        // As the pulse grows, the ring widens toward bleepSize while its alpha fades from
        // bleepAlpha to 0. The focus quad does the same.
        if(VectorPoint != null)
        {
            SFUnityMaterialUtilities.SetTintColorAlphaOfMaterial((1.0f - percentage) * bleepAlpha, VectorPoint.material);
            VectorPoint.MakeCircle(SpritePosition, Vector3.up, percentage * bleepSize, circleSegs);                            
        }
        if(MapPointFocusQuad != null)
        {
            SetMapPointFocusQuadTo((1.0f - percentage) * bleepAlpha, percentage);                        
        }
        return percentage;
    
    }
    /// <summary>
    /// Callers check that MapPointFocusQuad is assigned before calling. The size uses the same 0.25
    /// base scale as MapPointQuad.
    /// </summary>
    private void SetMapPointFocusQuadTo(float alpha, float size)
    {
        SFUnityMaterialUtilities.SetTintColorAlphaOfMaterial(alpha, MapPointFocusQuad.GetComponent<Renderer>().material);
        MapPointFocusQuad.transform.localScale = Vector3.one * 0.25f * size;
    }

    public void SetAlphaForPaths(float alpha)
    {
        if(VectorPaths == null)
        {
            return;
        }
        
        foreach (Vectrosity.VectorLine vector in VectorPaths) 
        {
            // Every material on each path's renderer gets the alpha, not just the first.
            Material[] pathMaterials = vector.vectorObject.GetComponent<Renderer>().materials;
            for(int i = 0; i < pathMaterials.Length; ++i)
            {
                SFUnityMaterialUtilities.SetTintColorAlphaOfMaterial(alpha, pathMaterials[i]);
            } 
        }
    }
    
    /// <summary>
    /// Saves the point's material while a focus copy is in use. Null means no copy is active.
    /// </summary>
    private UnityEngine.Material priorToFocusPointMaterial = null;
    public void SwitchPointToFocusedMaterial()
    {
        // The focus quad is reset to invisible and zero size before being shown, so the first
        // pulse starts from nothing.
        if(MapPointFocusQuad != null)
        {
            // Reset
            SetMapPointFocusQuadTo(0.0f, 0.0f);
            MapPointFocusQuad.SetActive(true);
        }
        if(VectorPoint != null)
        {
            priorToFocusPointMaterial = VectorPoint.material;
            // The alpha changes in the pulse then affect only this point's copy, not other points
            // using the same material.
            VectorPoint.material = MonoBehaviour.Instantiate(VectorPoint.material);
        }
    }

    public void SwitchPointToUnfocusedMaterial()
    {
        if(MapPointFocusQuad != null)
        {
            MapPointFocusQuad.SetActive(false);        
        }
        // Without a saved material there is no copy to restore. A call without a prior focus, or a
        // second call, only hides the quad.
        if(priorToFocusPointMaterial == null)
        {
            return;
        }
        
        UnityEngine.Material currentInstantiatedMaterial = VectorPoint.material; 
        VectorPoint.material = priorToFocusPointMaterial;
        // The shared material is reattached first and the focus copy is then destroyed, so it does
        // not outlive the focus.
        MonoBehaviour.Destroy(currentInstantiatedMaterial);
        priorToFocusPointMaterial = null;
    }

    
    public void SetupForAvailibility(SBGalaxyMapPointAvailibilityState availibilityState)
    {
        // Re-applying the same state does nothing, which also stops the locked branch from copying
        // the cube material again.
        if(AvailibilityState == availibilityState)
        {
            return;
        }
        
        // Leaving LockedButShown only logs a warning, and the grey cube material set below stays
        // in place.
        if(AvailibilityState == SBGalaxyMapPointAvailibilityState.LockedButShown)
        {
            SFDebug.LogWarning("No logic in place to go from (i.e. undo) LockedButShown to any other state");
        }
        
        AvailibilityState = availibilityState;

        // Hidden hides the cube, quad and point. LockedButShown shows them with a grey cube but no
        // paths. Available shows everything, and paths are active only in that state.
        bool active = !(availibilityState == SBGalaxyMapPointAvailibilityState.Hidden);
        bool isLocked = availibilityState == SBGalaxyMapPointAvailibilityState.LockedButShown;
        bool isAvailable = availibilityState == SBGalaxyMapPointAvailibilityState.Available;
        
        if(IndicatorCube != null)
        {
            IndicatorCube.gameObject.SetActive(active);
        }
        
        if(isLocked && IndicatorCube != null)
        {
            // The cube gets its own material copy before being greyed (116/255 colour, 84/255
            // reflection), so cubes that share the material keep their colour.
            IndicatorCube.GetComponent<Renderer>().material = MonoBehaviour.Instantiate(IndicatorCube.GetComponent<Renderer>().material);
            IndicatorCube.GetComponent<Renderer>().material.color = new Color(116.0f/255.0f, 116.0f/255.0f, 116.0f/255.0f, 1.0f);
            SFUnityMaterialUtilities.SetReflectionColorOfMaterial(new Color(84.0f/255.0f, 84.0f/255.0f, 84.0f/255.0f, 1.0f), IndicatorCube.GetComponent<Renderer>().material);
        }
        
        if(MapPointQuad != null)
        {
            MapPointQuad.SetActive(active);
        }
        if(VectorPoint != null)
        {
            VectorPoint.active = active || isLocked;
        }
        if(VectorPaths != null)
        {
            for(int i = 0; i < VectorPaths.Count; ++i)
            {
                VectorPaths[i].active = isAvailable;
            }
        }
        if(isLocked && IndicatorCube != null)
        {
            IndicatorCube.SetupForLocked();
        }
    }
    
    public void WillBeDestroyed()
    {
        if(VectorPoint != null)
        {
            // Releases the point and every path line. The VectorPaths list itself is not emptied.
            Vectrosity.VectorLine.Destroy(ref VectorPoint);
        }
        
        if(VectorPaths != null)
        {
            for(int i = 0; i < VectorPaths.Count; ++i)
            {
                Vectrosity.VectorLine currentVecPath = VectorPaths[i];
                Vectrosity.VectorLine.Destroy(ref currentVecPath);
            }
        }
        
    }
}
