/*
 * Collects the eight split parts of one logo letter into fixed slots, groups them under a front
 * child object and a back child object, and shapes the front bevel. SBBrokenSpaceLogoController
 * adds the parts one at a time through AddLetterSubGameObject and then calls FinalizeLetterParts
 * once, which also records the pose that Reset returns to.
 */
using System.Collections.Generic;
using UnityEngine;

class SBLogoLetterController : MonoBehaviour
{
    //Peice Game Objects
    public GameObject frontFace;
    public GameObject frontBevel;
    public GameObject frontSides;
    public GameObject backFace1;
    public GameObject backFace2;
    public GameObject backSides;
    public GameObject backBevel1;
    public GameObject backBevel2;

    private List<GameObject> allParts = new List<GameObject>();

    //Letter Parts
    private GameObject forwardLetter;
    private GameObject backingLetter;

    private Vector3 startPosition;


    //Parts must be added via these delegate methods for proper letter construction
    //
    public void AddLetterSubGameObject(GameObject subLetterObj)
    {
        // Each call fills the first empty slot in the order front face, front sides, front bevel,
        // back face 1 and 2, back sides, back bevel 1 and 2; a ninth part would stay in allParts
        // without a slot.
        allParts.Add(subLetterObj);

        if (frontFace == null)
        {
            frontFace = subLetterObj;
        }
        else if (frontSides == null)
        {
            frontSides = subLetterObj;
        }
        else if (frontBevel == null)
        {
            frontBevel = subLetterObj;
        }
        else if (backFace1 == null)
        {
            backFace1 = subLetterObj;
        }
        else if (backFace2 == null)
        {
            backFace2 = subLetterObj;
        }
        else if (backSides == null)
        {
            backSides = subLetterObj;
        }
        else if (backBevel1 == null)
        {
            backBevel1 = subLetterObj;
        }
        else if (backBevel2 == null)
        {
            backBevel2 = subLetterObj;
        }
    }

    /// <summary>
    /// All eight slots must be filled before this runs; an empty slot throws when its transform is
    /// reparented.
    /// </summary>
    public void FinalizeLetterParts(SBUnityLayers unityLayer)
    {
        //try casting the int to a layer
        int intLayerToUse = (int)unityLayer;

        //Set this letter Controllers Layer
        gameObject.layer = intLayerToUse;

        //Make sure other objects are on the same layer for the renderer to see them
        foreach (GameObject letterPart in allParts)
        {
            letterPart.layer = intLayerToUse;
        }

        // Front parts go under Forward Letter and back parts under Back Letter, so the back group
        // can be scaled and offset as one unit below.
        forwardLetter = SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(new GameObject("Forward Letter"), this.gameObject);

        frontFace.transform.parent = forwardLetter.transform;
        frontBevel.transform.parent = forwardLetter.transform;
        frontSides.transform.parent = forwardLetter.transform;

        backingLetter = SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(new GameObject("Back Letter"), this.gameObject);
        backFace1.transform.parent = backingLetter.transform;
        backFace2.transform.parent = backingLetter.transform;
        backSides.transform.parent = backingLetter.transform;
        backBevel1.transform.parent = backingLetter.transform;
        backBevel2.transform.parent = backingLetter.transform;

        SetFrontBevelScalar(0.3f);
        SetBevelXYExtensionScalar(0.95f);
        
        //Setup the back letter values
        backingLetter.transform.localScale = new Vector3(1f, 1f, 0.5f);
        backingLetter.transform.localPosition = new Vector3(0f, 0f, 0.031f);

        // Recorded after CreateSubLetter has placed the letter at its parts' centre, so Reset
        // returns the letter there.
        startPosition = transform.localPosition;
    }

    /// <summary>
    /// Edits the bevel mesh in place: vertices with z above 0 have their x and y multiplied by
    /// scalar, and the rest are left alone, so (1, 2, 0.5) with 0.95 becomes (0.95, 1.9, 0.5).
    /// Repeated calls compound, so two calls at 0.95 leave a factor of 0.9025. The front face is
    /// then scaled to 100 × scalar × 1.001, which is 95.095 for 0.95.
    /// </summary>
    public void SetBevelXYExtensionScalar(float scalar)
    {
        Mesh sharedMesh = frontBevel.GetComponent<MeshFilter>().mesh;

        Vector3[] meshVertexes = sharedMesh.vertices;

        for (int i = 0; i < meshVertexes.Length; i++)
        {
            if (meshVertexes[i].z > 0f)
            {
                meshVertexes[i] = new Vector3(meshVertexes[i].x * scalar, meshVertexes[i].y * scalar, meshVertexes[i].z);
            }
        }

        sharedMesh.vertices = meshVertexes;

        frontFace.transform.localScale = Vector3.one * 100f * scalar * 1.001f; //stupid hack so letters dont exactly overlap!
    }

    /// <summary>
    /// One scalar drives the face depth, the bevel depth and the bevel's z stretch together, so the
    /// three stay in step; FinalizeLetterParts passes 0.3.
    /// </summary>
    public void SetFrontBevelScalar(float scalar) //0.0 -> 1.0
    {
        frontFace.transform.localPosition = new Vector3(0, 0, SFMath.LerpUnbound(0.2638693f, 0.3563693f, scalar));    //pos: 0f,0f,0.2639f
        frontBevel.transform.localPosition = new Vector3(0, 0, SFMath.LerpUnbound(0.2613688f, 0.31136882f, scalar)); //pos: 0f,0f,0.2614f
        frontBevel.transform.localScale = new Vector3(1f, 1f, SFMath.LerpUnbound(1f, 21.22f, scalar));
    }

    /// <summary>
    /// Undoes any move, turn or scale of the letter object; its parts are left untouched.
    /// </summary>
    public void Reset()
    {
        transform.localPosition = startPosition;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
    }
}
