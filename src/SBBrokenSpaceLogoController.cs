/*
 * Turns six whole logo meshes into eleven letter objects that can move on their own, and drives a
 * break animation for a sphere made of pieces. On the first Awake, SplitAndSetupLetters cuts each
 * source mesh into spans through the inherited CreateSubMeshGameObject, files every span under a
 * letter index, builds one SBLogoLetterController per index and destroys the source objects; the
 * rest transforms of the break pieces are then recorded. BeginPeicesBreakAnimation queues timed
 * values, and Update advances them each frame, moving the pieces, the flare holders and the sphere
 * through the setters below. The component is pooled: WillReuseObject puts the letters, pieces,
 * sphere and flares back for the next use.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The six fullLogo filters, the sphere and every break piece need a MeshRenderer, because Awake
/// and SplitAndSetupLetters read or assign their materials.
/// </summary>
public class SBBrokenSpaceLogoController : SFMeshSplitter, ISBObjectPoolable
{
    //
    // Broken Logo Setup and Controller
    //

    //Setup Mesh Filters
    public MeshFilter fullLogoFrontFace;
    /// <summary>
    /// Each of these six filters feeds one block in SplitAndSetupLetters, and its object is
    /// destroyed once splitting ends, so after Awake these references point at destroyed objects.
    /// </summary>
    public MeshFilter fullLogoFrontBevel;
    public MeshFilter fullLogoFrontSides;
    public MeshFilter fullLogoBackFace;
    public MeshFilter fullLogoBackBevel;
    public MeshFilter fullLogoBackSides;

    /// <summary>
    /// Ball whose material is copied onto every break piece; it is hidden when the break ends and
    /// shown again on reuse.
    /// </summary>
    public MeshFilter sphere;
    /// <summary>
    /// Pieces of the ball that the break animation moves; each index pairs with the same index in
    /// breakPeicesOriginalPositions and breakPeicesOriginalRotations.
    /// </summary>
    public MeshFilter[] breakPeices;

    /// <summary>
    /// Eleven buckets, one per letter index 0–10, each collecting the split parts for that letter
    /// until CreateSubLetter turns the bucket into a letter object.
    /// </summary>
    private List<List<GameObject>> letterSubGameObjectsList = new List<List<GameObject>>();

    //Setup Flare Objects
    public MeshRenderer rightFlare;
    /// <summary>
    /// Each flare's direct parent is a holder that Update keeps unrotated and scales by its
    /// letter's tilt; Awake moves the holder's own parent under a letter or the sphere.
    /// </summary>
    public MeshRenderer middleFlare;
    public MeshRenderer ballFlare;

    //Setup Light object
    public Light directionalLight;
    public float finalPopPitch = 1f;
    public float finalPopVolume = 0.5f;

    public ParticleSystem shockwaveIn;
    public ParticleSystem shockwaveOut;
    public AudioSource audioSource;

    public AudioClip initialPopAudioClip;
    public AudioClip finalPopInAudio;

    /// <summary>
    /// Local position of each break piece, captured once in Awake; the break setters scale these
    /// values and WillReuseObject restores them.
    /// </summary>
    private Vector3[] breakPeicesOriginalPositions;
    private  Quaternion[] breakPeicesOriginalRotations;

    /// <summary>
    /// Stays null until the first BeginPeicesBreakAnimation call creates it, and Update skips it
    /// while it is null.
    /// </summary>
    private SFAnimatedValueSet animatedValueSet;
    public float finalPopDelay;

    /// <summary>
    /// Letter controllers in creation order, so a list index equals its bucket index; Awake and
    /// Update read indices 6 and 10 directly, so all eleven letters must exist first.
    /// </summary>
    private List<SBLogoLetterController> allLetters = new List<SBLogoLetterController>();
    public List<GameObject> AllLetterGameObjects
    {
        // Builds a new list on every read, so callers can change it without touching allLetters.
        get
        {
            List<GameObject> allLetterGameObjs = new List<GameObject>();
            allLetters.ForEach(delegate(SBLogoLetterController x) { allLetterGameObjs.Add(x.gameObject); });
            return allLetterGameObjs;
        }
    }

    /// <summary>
    /// Layer passed to every letter's FinalizeLetterParts, which puts the letter and all of its
    /// parts on it.
    /// </summary>
    public SBUnityLayers layerForLetters = SBUnityLayers.UserInterface3DSecondary;

    /// <summary>
    /// Set on the first Awake so splitting happens only once; WillReuseObject also reads it and
    /// does nothing before Awake has built the letters and recorded the piece transforms.
    /// </summary>
    private bool haveInitialized = false;

    
    void Awake()
    {
        if (haveInitialized == false)
        {
            haveInitialized = true;

            // Splitting has to come first, because the flare reparenting below indexes allLetters,
            // which is only filled here.
            SplitAndSetupLetters();

            //Set the material of all the break peices to the sphere material
            Material ballMaterial = sphere.GetComponent<MeshRenderer>().material;
            foreach (MeshFilter peice in breakPeices)
            {
                peice.GetComponent<MeshRenderer>().material = ballMaterial;
            }

            // Rest transforms are recorded before any animation can move the pieces, so
            // WillReuseObject has a pose to return to.
            SetupBreakPeicesValues();

            //Setup flare parent objects
            ballFlare.transform.parent.parent = sphere.transform;
            middleFlare.transform.parent.parent = allLetters[6].transform;
            rightFlare.transform.parent.parent = allLetters[10].transform;
        }
    }


    void Update()
    {
        if (animatedValueSet != null)
        {
            // Animated values advance by SFTime.menuDeltaTime, so the break animation only moves
            // while this component's Update runs.
            animatedValueSet.Update(SFTime.menuDeltaTime);
        }

        //Adjust flare transforms
        rightFlare.transform.parent.transform.rotation = Quaternion.identity;
        // Scale falls linearly from 1 to 0 as the letter's local rotation angle goes from 0 to 25
        // degrees; Vector3.Lerp clamps t, so any angle of 25 degrees or more gives zero. Example:
        // a 10 degree tilt gives t = 0.4 and a scale of 0.6.
        rightFlare.transform.parent.transform.localScale = Vector3.Lerp(Vector3.one, Vector3.zero, Quaternion.Angle(Quaternion.identity, allLetters[10].transform.localRotation) / 25f);
        middleFlare.transform.parent.transform.rotation = Quaternion.identity;
        // Same fade for the middle flare, driven by letter 6.
        middleFlare.transform.parent.transform.localScale = Vector3.Lerp(Vector3.one, Vector3.zero, Quaternion.Angle(Quaternion.identity, allLetters[6].transform.localRotation) / 25f);
    }

    /// <summary>
    /// Fills the eleven buckets, checks that they hold the same number of parts, builds the letters
    /// and then removes the unsplit source objects. The blocks run in a fixed order (front face,
    /// front side, front bevel, back face, back side, back bevel) because
    /// SBLogoLetterController.AddLetterSubGameObject fills its slots in that same order, and
    /// swapping two blocks would put parts in the wrong slots.
    /// </summary>
    void SplitAndSetupLetters()
    {
        //Make a list for all letters
        for (int x = 0; x <= 10; x++)
        {
            letterSubGameObjectsList.Add(new List<GameObject>());
            
        }

        {
            //FrontFace Letter pieces
            string nameOfObj = "Front Face";
            MeshFilter letterMeshFilter = fullLogoFrontFace;
            // Each block wraps its source mesh in one SBMeshCachedInfo and passes it to every
            // CreateSubMeshGameObject call in that block.
            SBMeshCachedInfo meshCompleteInfo = new SBMeshCachedInfo(letterMeshFilter.mesh);
            Material meshMaterial = letterMeshFilter.GetComponent<MeshRenderer>().material;
            Transform fullLogoTransform = letterMeshFilter.transform;

            // Each call cuts one piece and files it under the letter index given as the first
            // argument. The two number pairs chain: each call starts both pairs where the previous
            // call ended (0–46 then 46–160, 0–42 then 42–154), so the spans of a block sit end to
            // end. Each letter index appears once in this block.
            AddLetterSubGameObject(1, CreateSubMeshGameObject(nameOfObj + "_1", 0, 46, 0, 42, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(9, CreateSubMeshGameObject(nameOfObj + "_2", 46, 160, 42, 154, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(5, CreateSubMeshGameObject(nameOfObj + "_3", 160, 269, 154, 259, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(6, CreateSubMeshGameObject(nameOfObj + "_4", 269, 470, 259, 458, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(3, CreateSubMeshGameObject(nameOfObj + "_5", 470, 501, 458, 487, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(10, CreateSubMeshGameObject(nameOfObj + "_6", 501, 645, 487, 631, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(2, CreateSubMeshGameObject(nameOfObj + "_7", 645, 791, 631, 777, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(0, CreateSubMeshGameObject(nameOfObj + "_8", 791, 985, 777, 973, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(8, CreateSubMeshGameObject(nameOfObj + "_9", 985, 1173, 973, 1161, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(4, CreateSubMeshGameObject(nameOfObj + "_10", 1173, 1324, 1161, 1312, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(7, CreateSubMeshGameObject(nameOfObj + "_11", 1324, 1455, 1312, 1443, meshCompleteInfo, meshMaterial, fullLogoTransform));
        }

        {
            //FrontSides Letter pieces
            string nameOfObj = "Front Side";
            MeshFilter letterMeshFilter = fullLogoFrontSides;
            SBMeshCachedInfo meshCompleteInfo = new SBMeshCachedInfo(letterMeshFilter.mesh);
            Material meshMaterial = letterMeshFilter.GetComponent<MeshRenderer>().material;
            Transform fullLogoTransform = letterMeshFilter.transform;

            // This block also gives one part to each letter index, and the _2a, _2b and _2c pieces
            // go to three different letters.
            AddLetterSubGameObject(10, CreateSubMeshGameObject(nameOfObj + "_1", 0, 296, 0, 288, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(2, CreateSubMeshGameObject(nameOfObj + "_2a", 296, 592, 288, 580, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(1, CreateSubMeshGameObject(nameOfObj + "_2b", 592, 694, 580, 668, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(0, CreateSubMeshGameObject(nameOfObj + "_2c", 694, 1098, 668, 1056, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(9, CreateSubMeshGameObject(nameOfObj + "_3", 1098, 1334, 1056, 1284, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(5, CreateSubMeshGameObject(nameOfObj + "_4", 1334, 1558, 1284, 1498, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(6, CreateSubMeshGameObject(nameOfObj + "_5", 1558, 1968, 1498, 1900, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(8, CreateSubMeshGameObject(nameOfObj + "_6" , 1968, 2354, 1900, 2276, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(4, CreateSubMeshGameObject(nameOfObj + "_7", 2354, 2664, 2276, 2578, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(7, CreateSubMeshGameObject(nameOfObj + "_8", 2664, 2936, 2578, 2840, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(3, CreateSubMeshGameObject(nameOfObj + "_9", 2936, 3018, 2840, 2902, meshCompleteInfo, meshMaterial, fullLogoTransform));
        }

        {
            //FrontBevel Letter pieces
            string nameOfObj = "Front Bevel";
            MeshFilter letterMeshFilter = fullLogoFrontBevel;
            SBMeshCachedInfo meshCompleteInfo = new SBMeshCachedInfo(letterMeshFilter.mesh);
            Material meshMaterial = letterMeshFilter.GetComponent<MeshRenderer>().material;
            Transform fullLogoTransform = letterMeshFilter.transform;

            AddLetterSubGameObject(10, CreateSubMeshGameObject(nameOfObj + "_1", 0, 296, 0, 288, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(2, CreateSubMeshGameObject(nameOfObj + "_2", 296, 588, 288, 580, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(1, CreateSubMeshGameObject(nameOfObj + "_3", 588, 682, 580, 668, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(0, CreateSubMeshGameObject(nameOfObj + "_4", 682, 1076, 668, 1056, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(9, CreateSubMeshGameObject(nameOfObj + "_5", 1076, 1308, 1056, 1284, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(5, CreateSubMeshGameObject(nameOfObj + "_6", 1308, 1528, 1284, 1498, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(6, CreateSubMeshGameObject(nameOfObj + "_7", 1528, 1934, 1498, 1900, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(8, CreateSubMeshGameObject(nameOfObj + "_8", 1934, 2316, 1900, 2276, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(4, CreateSubMeshGameObject(nameOfObj + "_9", 2316, 2618, 2276, 2578, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(7, CreateSubMeshGameObject(nameOfObj + "_10", 2618, 2884, 2578, 2840, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(3, CreateSubMeshGameObject(nameOfObj + "_11", 2884, 2960, 2840, 2902, meshCompleteInfo, meshMaterial, fullLogoTransform));
        }

        
        {
            //BackFace Letter pieces
            string nameOfObj = "Back Face";
            MeshFilter letterMeshFilter = fullLogoBackFace;
            SBMeshCachedInfo meshCompleteInfo = new SBMeshCachedInfo(letterMeshFilter.mesh);
            Material meshMaterial = letterMeshFilter.GetComponent<MeshRenderer>().material;
            Transform fullLogoTransform = letterMeshFilter.transform;

            // This block gives every letter index two parts, which become backFace1 and backFace2
            // in that letter's controller.
            AddLetterSubGameObject(1, CreateSubMeshGameObject(nameOfObj + "_1", 0, 139, 0, 137, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(9, CreateSubMeshGameObject(nameOfObj + "_2", 139, 325, 137, 321, meshCompleteInfo, meshMaterial, fullLogoTransform));	
            AddLetterSubGameObject(5, CreateSubMeshGameObject(nameOfObj + "_3", 325, 525, 321, 519, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(6, CreateSubMeshGameObject(nameOfObj + "_4", 525, 803, 519, 795, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(3, CreateSubMeshGameObject(nameOfObj + "_5", 803, 977, 795, 967, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(1, CreateSubMeshGameObject(nameOfObj + "_6", 977, 1116, 967, 1104, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(9, CreateSubMeshGameObject(nameOfObj + "_7", 1116, 1302, 1104, 1288, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(5, CreateSubMeshGameObject(nameOfObj + "_8", 1302, 1502, 1288, 1486, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(6, CreateSubMeshGameObject(nameOfObj + "_9", 1502, 1780, 1486, 1762, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(3, CreateSubMeshGameObject(nameOfObj + "_10", 1780, 1954, 1762, 1934, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(10, CreateSubMeshGameObject(nameOfObj + "_11", 1954, 2140, 1934, 2120, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(2, CreateSubMeshGameObject(nameOfObj + "_12", 2140, 2294, 2120, 2274, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(0, CreateSubMeshGameObject(nameOfObj + "_13", 2294, 2530, 2274, 2512, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(8, CreateSubMeshGameObject(nameOfObj + "_14", 2530, 2763, 2512, 2745, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(4, CreateSubMeshGameObject(nameOfObj + "_15", 2763, 2946, 2745, 2928, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(7, CreateSubMeshGameObject(nameOfObj + "_16", 2946, 3129, 2928, 3111, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(10, CreateSubMeshGameObject(nameOfObj + "_17", 3129, 3315, 3111, 3297, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(2, CreateSubMeshGameObject(nameOfObj + "_18", 3315, 3469, 3297, 3451, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(0, CreateSubMeshGameObject(nameOfObj + "_19", 3469, 3705, 3451, 3689, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(8, CreateSubMeshGameObject(nameOfObj + "_20", 3705, 3938, 3689, 3922, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(4, CreateSubMeshGameObject(nameOfObj + "_21", 3938, 4121, 3922, 4105, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(7, CreateSubMeshGameObject(nameOfObj + "_22", 4121, 4304, 4105, 4288, meshCompleteInfo, meshMaterial, fullLogoTransform));
        }

        {
            //SideBack Letter pieces
            string namedOfObj = "Side Back";
            MeshFilter letterMeshFilter = fullLogoBackSides;
            SBMeshCachedInfo meshCompleteInfo = new SBMeshCachedInfo(letterMeshFilter.mesh);
            Material meshMaterial = letterMeshFilter.GetComponent<MeshRenderer>().material;
            Transform fullLogoTransform = letterMeshFilter.transform;

            // One part per letter, which fills that letter's backSides slot.
            AddLetterSubGameObject(10, CreateSubMeshGameObject(namedOfObj + "_1", 0, 378, 0, 372, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(2, CreateSubMeshGameObject(namedOfObj + "_2a", 378, 694, 372, 680, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(1, CreateSubMeshGameObject(namedOfObj + "_2b", 694, 980, 680, 958, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(0, CreateSubMeshGameObject(namedOfObj + "_3", 980, 1481, 958, 1430, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(9, CreateSubMeshGameObject(namedOfObj + "_4", 1481, 1855, 1430, 1802, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(5, CreateSubMeshGameObject(namedOfObj + "_5", 1855, 2272, 1802, 2202, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(6, CreateSubMeshGameObject(namedOfObj + "_6", 2272, 2842, 2202, 2758, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(8, CreateSubMeshGameObject(namedOfObj + "_7", 2842, 3324, 2758, 3224, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(4, CreateSubMeshGameObject(namedOfObj + "_8", 3324, 3706, 3224, 3590, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(7, CreateSubMeshGameObject(namedOfObj + "_9", 3706, 4088, 3590, 3956, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(3, CreateSubMeshGameObject(namedOfObj + "_10", 4088, 4450, 3956, 4304, meshCompleteInfo, meshMaterial, fullLogoTransform));
        }

        {
            //BackBevel Letter pieces
            string namedOfObj = "Back Bevel";
            MeshFilter letterMeshFilter = fullLogoBackBevel;
            SBMeshCachedInfo meshCompleteInfo = new SBMeshCachedInfo(letterMeshFilter.mesh);
            Material meshMaterial = letterMeshFilter.GetComponent<MeshRenderer>().material;
            Transform fullLogoTransform = letterMeshFilter.transform;

            // Two parts per letter again, filling backBevel1 and backBevel2; after this block
            // every bucket should hold eight parts.
            AddLetterSubGameObject(10, CreateSubMeshGameObject(namedOfObj + "_1", 0, 378, 0, 372, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(2, CreateSubMeshGameObject(namedOfObj + "_2a", 378, 690, 372, 680, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(1, CreateSubMeshGameObject(namedOfObj + "_2b", 690, 976, 680, 958, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(0, CreateSubMeshGameObject(namedOfObj + "_3", 976, 1476, 958, 1430, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(9, CreateSubMeshGameObject(namedOfObj + "_4", 1476, 1848, 1430, 1802, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(5, CreateSubMeshGameObject(namedOfObj + "_5", 1848, 2258, 1802, 2202, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(6, CreateSubMeshGameObject(namedOfObj + "_6", 2258, 2814, 2202, 2758, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(8, CreateSubMeshGameObject(namedOfObj + "_7", 2814, 3288, 2758, 3224, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(4, CreateSubMeshGameObject(namedOfObj + "_8", 3288, 3668, 3224, 3590, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(7, CreateSubMeshGameObject(namedOfObj + "_9", 3668, 4042, 3590, 3956, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(3, CreateSubMeshGameObject(namedOfObj + "_10", 4042, 4402, 3956, 4304, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(10, CreateSubMeshGameObject(namedOfObj + "_11", 4402, 4780, 4304, 4676, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(2, CreateSubMeshGameObject(namedOfObj + "_12a", 4780, 5092, 4676, 4984, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(1, CreateSubMeshGameObject(namedOfObj + "_12b", 5092, 5378, 4984, 5262, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(0, CreateSubMeshGameObject(namedOfObj + "_13", 5378, 5878, 5262, 5734, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(9, CreateSubMeshGameObject(namedOfObj + "_14", 5878, 6250, 5734, 6106, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(5, CreateSubMeshGameObject(namedOfObj + "_15", 6250, 6662, 6106, 6506, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(6, CreateSubMeshGameObject(namedOfObj + "_16", 6662, 7224, 6506, 7062, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(8, CreateSubMeshGameObject(namedOfObj + "_17", 7224, 7698, 7062, 7528, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(4, CreateSubMeshGameObject(namedOfObj + "_18", 7698, 8074, 7528, 7894, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(7, CreateSubMeshGameObject(namedOfObj + "_19", 8074, 8448, 7894, 8260, meshCompleteInfo, meshMaterial, fullLogoTransform));
            AddLetterSubGameObject(3, CreateSubMeshGameObject(namedOfObj + "_20", 8448, 8808, 8260, 8608, meshCompleteInfo, meshMaterial, fullLogoTransform));
        }

        //Error checking to make sure everything was split correctly
        int numSubParts = letterSubGameObjectsList[0].Count;
        for (int x = 1; x < letterSubGameObjectsList.Count; x++)
        {
            if (letterSubGameObjectsList[x].Count != numSubParts)
            {
                Debug.LogWarning("Letter sub arrays miscount found, at index: " + x + " count is: " + letterSubGameObjectsList[x].Count + " should be: " + numSubParts);
            }
        }


        //
        //Setup all Letters

        //Create Each Letter

        int i = 0;
        // Names follow bucket order: bucket 0 becomes B and bucket 10 becomes the last e, and
        // allLetters receives the letters in that same order.
        CreateSubLetter("B", letterSubGameObjectsList[i++]);
        CreateSubLetter("r", letterSubGameObjectsList[i++]);
        CreateSubLetter("o", letterSubGameObjectsList[i++]);
        CreateSubLetter("k", letterSubGameObjectsList[i++]);
        CreateSubLetter("e", letterSubGameObjectsList[i++]);
        CreateSubLetter("n", letterSubGameObjectsList[i++]);
        CreateSubLetter("S", letterSubGameObjectsList[i++]);
        CreateSubLetter("p", letterSubGameObjectsList[i++]);
        CreateSubLetter("a", letterSubGameObjectsList[i++]);
        CreateSubLetter("c", letterSubGameObjectsList[i++]);
        CreateSubLetter("e", letterSubGameObjectsList[i++]);

        //Destroy old letter gameobjects
        GameObject.Destroy(fullLogoFrontFace.gameObject);
        GameObject.Destroy(fullLogoFrontSides.gameObject);
        GameObject.Destroy(fullLogoFrontBevel.gameObject);
        GameObject.Destroy(fullLogoBackFace.gameObject);
        GameObject.Destroy(fullLogoBackSides.gameObject);
        GameObject.Destroy(fullLogoBackBevel.gameObject);
    }

    /// <summary>
    /// Builds one letter object from a bucket and places it at the mean of the parts' world
    /// positions: parts at (0,0,0) and (2,0,0) put it at (1,0,0). The new parent is attached under
    /// this object and positioned before the parts are reparented, so the parts keep their world
    /// placement around the new pivot. The bucket must not be empty, because its count is the
    /// divisor.
    /// </summary>
    private SBLogoLetterController CreateSubLetter(string letterName, List<GameObject> letterSubParts)
    {
        Vector3 centerOfMasses = Vector3.zero;
        for (int i = 0; i < letterSubParts.Count; i++)
        {
            centerOfMasses += letterSubParts[i].transform.position;
        }

        GameObject letterParentObj = new GameObject(letterName);
        SBLogoLetterController letterController = letterParentObj.AddComponent<SBLogoLetterController>();
        SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(letterParentObj, this.gameObject);
        letterParentObj.transform.position = centerOfMasses / letterSubParts.Count;

        for (int i = 0; i < letterSubParts.Count; i++)
        {
            // Setting transform.parent keeps each part's world position, so only its local offset
            // from the pivot changes.
            letterSubParts[i].transform.parent = letterParentObj.transform;
            letterController.AddLetterSubGameObject(letterSubParts[i]);
        }

        // FinalizeLetterParts needs all eight slots filled, so it runs only after every part has
        // been added.
        letterController.FinalizeLetterParts(layerForLetters);
        allLetters.Add(letterController);

        return letterController;
    }

    /// <summary>
    /// letterIndex must be 0–10; any other value throws, because only eleven buckets exist.
    /// </summary>
    private void AddLetterSubGameObject(int letterIndex, GameObject gameObj)
    {
        letterSubGameObjectsList[letterIndex].Add(gameObj);
    }


    /// <summary>
    /// Both arrays are sized to breakPeices and filled by index, so all three arrays must keep the
    /// same length and order.
    /// </summary>
    void SetupBreakPeicesValues()
    {
        breakPeicesOriginalPositions = new Vector3[breakPeices.Length];
        breakPeicesOriginalRotations = new Quaternion[breakPeices.Length];

        for (int i = 0; i < breakPeices.Length; i++)
        {
            breakPeicesOriginalPositions[i] = breakPeices[i].transform.localPosition;
            breakPeicesOriginalRotations[i] = breakPeices[i].transform.localRotation;
        }
    }

    /// <summary>
    /// Queues three timed values on the shared set, which Update advances. For a duration of 3, the
    /// push-out runs from 0 to 1 s, the collapse waits 1 s and runs from 1 to 3 s before firing
    /// BreakAnimationDidEnd, and the ball shrink waits 2.001 s and runs 0.99 s, so it ends at 2.991
    /// s, just before the collapse ends.
    /// </summary>
    public void BeginPeicesBreakAnimation(float duration)
    {
        // The set is created on first use and then kept, so later calls add their values to the
        // same set.
        if (animatedValueSet == null)
        {
            animatedValueSet = new SFAnimatedValueSet();
        }

        //Fist half of the animation
        animatedValueSet.AddAnimatedValue(new SFAnimatedValueDelegated(0, 1, duration * 0.33333333f, SBEaseType.EaseOutQuad, SetBreakAnimationFirstHalfPercentage));

        //Second half of the animation
        animatedValueSet.AddAnimatedValue(new SFAnimatedValueDelegated(0, 1, duration * 0.666666666f, SBEaseType.EaseInQuad, SetBreakAnimationSecondHalfPercentage).AddEndDelegate(BreakAnimationDidEnd).AddDelay(duration * 0.33333333f));

        //Third part of the animtion, the ball shrink animation
        animatedValueSet.AddAnimatedValue(new SFAnimatedValueDelegated(0, 1, duration * 0.33f, SBEaseType.EaseInQuad, SetBreakAnimationBallShrinkPercentage).AddDelay(duration * 0.667f));
    }

    /// <summary>
    /// Pushes each piece outward along its rest offset, from 1x at 0 to 2.5x at 1, so a rest offset
    /// of (0.2, 0, 0) reaches (0.5, 0, 0). Over the same span the ball flare holder grows from 1 to
    /// 1.5.
    /// </summary>
    private void SetBreakAnimationFirstHalfPercentage(float percentage)
    {
        for (int i = 0; i < breakPeices.Length; i++)
        {
            breakPeices[i].transform.localPosition = breakPeicesOriginalPositions[i] * (1f + percentage * 1.5f);
        }

        //Indicate on balls gfx that break is occurring
        ballFlare.transform.parent.transform.localScale = Vector3.one * (percentage * 0.5f + 1f);
    }

    /// <summary>
    /// Starts where the first setter stopped, at 2.5 times the rest offset and a flare scale of
    /// 1.5, and takes both down to zero. The pieces fall back to the parent's origin while their
    /// scale drops from 1 to 0.
    /// </summary>
    private void SetBreakAnimationSecondHalfPercentage(float percentage)
    {
        for (int i = 0; i < breakPeices.Length; i++)
        {
            breakPeices[i].transform.localPosition = breakPeicesOriginalPositions[i] * 2.5f * (1f - percentage);
            breakPeices[i].transform.localScale = (1f - percentage)* Vector3.one;
        }

        ballFlare.transform.parent.transform.localScale = Vector3.one * 1.5f * (1f - percentage);
    }

    /// <summary>
    /// Shrinks the sphere from scale 1 to 0; WillReuseObject restores its scale.
    /// </summary>
    private void SetBreakAnimationBallShrinkPercentage(float percentage)
    {
        sphere.transform.localScale = (1f - percentage) * Vector3.one;
    }

    /// <summary>
    /// Hides the pieces, which the collapse has already taken to zero scale, along with the sphere;
    /// WillReuseObject turns them back on.
    /// </summary>
    private void BreakAnimationDidEnd()
    {
        //Disable break peice controllers
        for (int i = 0; i < breakPeices.Length; i++)
        {
            breakPeices[i].gameObject.SetActive(false);
        }

        sphere.gameObject.SetActive(false);
    }


    //
    //Handle loading from pool
    //

    public void WillReuseObject()
    {
        // Before Awake has run, the transform arrays are still null and no letters exist, so there
        // is nothing to restore.
        if (haveInitialized == false)
        {
            return;
        }

        // Each letter goes back to the local position recorded by its FinalizeLetterParts, with
        // identity rotation and unit scale.
        foreach (SBLogoLetterController letter in allLetters)
        {
            letter.Reset();
        }

        //Reset and disable break peices by default
        for (int i = 0; i < breakPeices.Length; i++)
        {
            // Restores the rest pose captured in SetupBreakPeicesValues, along with the scale and
            // active state that the break animation changed.
            breakPeices[i].transform.localPosition = breakPeicesOriginalPositions[i];
            breakPeices[i].transform.localRotation = breakPeicesOriginalRotations[i];
            breakPeices[i].transform.localScale = Vector3.one;
            breakPeices[i].gameObject.SetActive(true);
        }

        sphere.transform.localScale = Vector3.one;
        sphere.gameObject.SetActive(true);
        
        // Flare holders return to unit scale; Update also recomputes the middle and right holders
        // every frame from their letters' tilt.
        ballFlare.transform.parent.localScale = Vector3.one;
        middleFlare.transform.parent.localScale = Vector3.one;
        rightFlare.transform.parent.localScale = Vector3.one;

        // Activates the whole logo for its next use.
        gameObject.SetActive(true);
    }
}
