/*
 * Selectable 3D indicator for a galaxy map point, built on the shared 3D UI input responder. It
 * supplies the selection tuning that the base class asks for: starting and selected scales, swipe
 * tilt and flat map position. The first time it is asked for its rotation transform or
 * highlighted, it moves its own mesh onto a child holder and adds a slightly larger highlight copy
 * under that holder. The highlight copy appears once the highlight passes one half. From then on,
 * Y rotations go to the holder rather than to this transform.
 */
using UnityEngine;

public class SBGalaxyMapPointInputResponder : SF3DUIInputResponder
{
    public bool              isForNextGalaxy             { get; set; }
    public bool              isCurrentLocationIndicator  { get; set; }
    
    /// <summary>
    /// Captured in Awake, so AnimateScaleToPercentage scales relative to the authored scale; 0.5
    /// halves it and 1 restores it.
    /// </summary>
    private Vector3         baseLocalScale;
    private MeshRenderer    highlightMeshRenderer;

    private void Awake()
    {
        baseLocalScale = transform.localScale;
    }
    
    public void AnimateScaleToPercentage(float percentage)
    {
        transform.localScale = baseLocalScale * percentage;
    }
    public void SetupForLocked()
    {
        //no other behavior for now, could add something like a lense flare...
    }
    private void OnDrawGizmos()
    {
        Gizmos.color = new Color(1.0f, 0.0f, 0.0f, 0.5f);
        // Editor gizmo: a translucent red sphere of radius 0.625 drawn at the point's position.
        Gizmos.DrawSphere(transform.position, 0.625f);
    }
    override public Vector3 StartingLocalScale()
    {
        if(isCurrentLocationIndicator)
        {
            // The current-location indicator starts as a uniform 0.2, while other points start as
            // a taller 0.15 × 0.30 × 0.15 shape.
            return new Vector3(0.2f, 0.2f, 0.2f);
        }
        else
        {
            return new Vector3(0.15f, 0.30f, 0.15f);
        }
    }
    public void RotateByYAngle(float yRotation)
    {
        // Once the holder exists, this transform's rotation has been reset to identity and the
        // visible mesh lives on the holder, so the holder is the one turned.
        if(subIndicatorTransform == null)
        {
            transform.Rotate(0, yRotation, 0);
        }
        else
        {
            subIndicatorTransform.Rotate(0, yRotation, 0);
        }
        
        // The stored rotation is rebuilt from its Y angle plus the delta, dropping any X or Z. For
        // example, Y 30 plus 15 becomes a pure Y rotation of 45.
        startingLocalRotation = Quaternion.Euler(0, startingLocalRotation.eulerAngles.y + yRotation, 0);
    }
    override public Vector2 UIFlatPosition()
    {
        // Projects onto the map plane using local x and z and ignoring height.
        return new Vector2(transform.localPosition.x, transform.localPosition.z);
    }

    public Transform subIndicatorTransform { get; private set; }
    private void CreateHighlightSelectableItemGameObjects()
    {
        // Runs only while neither object exists, and only if this object has both a mesh filter
        // and a renderer. Otherwise nothing is created and later calls try again.
        if(subIndicatorTransform == null && highlightMeshRenderer == null)
        {
            MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
            MeshFilter meshFilter = GetComponent<MeshFilter>();
            if(meshFilter != null && meshRenderer != null)
            {
                subIndicatorTransform = new GameObject("Map Point Holder").transform;
                highlightMeshRenderer = new GameObject("Highlight Mesh").AddComponent<MeshRenderer>();
                
                MeshFilter subIndicatorMeshFilter = subIndicatorTransform.gameObject.AddComponent<MeshFilter>();
                MeshFilter secondaryMeshFilter = highlightMeshRenderer.gameObject.AddComponent<MeshFilter>();
                // Both new objects draw the source mesh. The original renderer is disabled so that
                // only the holder's copy is visible.
                secondaryMeshFilter.mesh = subIndicatorMeshFilter.mesh = meshFilter.mesh;
                
                MeshRenderer subIndicatorMeshRenderer = subIndicatorTransform.gameObject.AddComponent<MeshRenderer>();
                subIndicatorMeshRenderer.material = meshRenderer.material;
                meshRenderer.enabled = false;
                
                subIndicatorTransform.parent = transform;
                subIndicatorTransform.localPosition = Vector3.zero;
                // The orientation moves from this transform to the holder, and this transform is
                // then reset. Selection rotations applied here therefore start from identity while
                // the mesh keeps its look.
                subIndicatorTransform.localRotation = transform.localRotation;
                subIndicatorTransform.localScale = Vector3.one;
                
                transform.localRotation = Quaternion.identity;
                
                if(!isCurrentLocationIndicator)
                {
                    // For ordinary points, this transform drops by 0.188 while the holder sits
                    // 0.626 up in its local space, so rotations of this transform pivot below the
                    // mesh.
                    transform.localPosition = new Vector3(transform.localPosition.x,
                                                         transform.localPosition.y - 0.188f,
                                                         transform.localPosition.z);
                    subIndicatorTransform.localPosition = new Vector3(0, 0.626f, 0);
                }
                
                // The highlight copy follows the holder's position and rotation and uses the
                // cache's selected-text highlight material.
                highlightMeshRenderer.material = SBObjectCache.SharedInstance.UIMaterialForTextHighlightSelected();
                highlightMeshRenderer.transform.parent = subIndicatorTransform;
                highlightMeshRenderer.transform.localRotation = Quaternion.identity;
                highlightMeshRenderer.transform.localPosition = Vector3.zero;
                highlightMeshRenderer.transform.localScale = Vector3.one * 1.2f; // Controls the width of healo
            }
        }
         
    }
    override public Transform TransformForSelectionRotation()
    {
        if(subIndicatorTransform == null)
        {
            // The holder is built here on first use. The returned transform is still this one,
            // which after setup carries no visible mesh of its own.
            CreateHighlightSelectableItemGameObjects();
        }
        
        return transform;
    }
    override public void SetSelectedHighlightPercentage(float selectedHighlightPercentage)
    {
        base.SetSelectedHighlightPercentage(selectedHighlightPercentage);
                
        if(highlightMeshRenderer == null)
        {
            CreateHighlightSelectableItemGameObjects();
        }
        if(highlightMeshRenderer != null)
        {
            // The halo switches on or off rather than fading; it is visible only above 0.5.
            highlightMeshRenderer.gameObject.SetActive(selectedHighlightPercentage > 0.5f);
        }
    }
    override public float SelectedTransformScalar()
    {
        if(isCurrentLocationIndicator)
        {
            // When selected, the current-location indicator grows to 1.15 and other points grow to
            // 1.40.
            return 1.15f;
        }
        else
        {
            return 1.40f;
        }
    }
    override public float NonSelectedTransformScalar()
    {
        return 1.0f;
    }
    override public bool ShouldDehighlightOnFocusLoss()
    {
        return true;
    }
    override public Quaternion RotationForSwipeDragVector(Vector2 swipeDragVector)
    {
        // Vertical drag becomes pitch at 15° per unit and horizontal drag becomes roll at −12° per
        // unit. For example, (1, 0.5) gives 7.5° about X and −12° about Z.
        return Quaternion.Euler((swipeDragVector.y * 15.0f), 
                                0.0f,
                                ((swipeDragVector.x * -12.0f)));
    }
}
