/*
 * Builds 3D text out of pooled per-character mesh objects. The shared controller turns a string
 * into letter objects, taking each from a per-character pool or creating it from a mesh that
 * FlyingText generates and that is cached by character. Letters are laid out left to right using
 * kerning offsets read from byte tables, then aligned, and handed to a pooled SF3DTextGameObject.
 * PopulateTextGameObjectsCache and PopulateLetterGameObjectCache fill the pools, and
 * RecycleLetterGameObjectsFromTextGameObject returns letters to them. CacheLetterMeshes builds
 * every mesh ahead of time, and the kerning tables load lazily on the first offset lookup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public sealed class SF3DTextController
{
    /// <summary>
    /// Printable ASCII from '!' to '~'; kCharRangeLength is 126 - 33 + 1 = 94, and it sizes both
    /// the letter pools and each row of the kerning tables.
    /// </summary>
    const int kCharRangeStart = 33; //33
    const int kCharRangeEnd = 126; //126
    const int kCharRangeLength = (kCharRangeEnd - kCharRangeStart) + 1;

    /// <summary>
    /// Enable and Disable add or subtract 100 with no guard, so two Enable calls leave 200.
    /// </summary>
    public int resolutionScalar = 0;

//-------------------------------------
// Variables
//-------------------------------------
    private const int kCachedTextGameObjectsSize = 250;
    /// <summary>
    /// Stack of idle text objects, taken from the end. It stays null until
    /// PopulateTextGameObjectsCache runs, and until then CachedTextGameObject creates new objects.
    /// </summary>
    private List<SF3DTextGameObject> _cachedTextGameObjects;
    /// <summary>
    /// Indexed by character minus 33. Each list is a stack of idle letter objects for that
    /// character, and it is only allocated by PopulateLetterGameObjectCache.
    /// </summary>
    private List<SF3DTextLetterGameObject>[] _cachedListsOfLetterGameObjects;
	
    /// <summary>
    /// Set only while CacheLetterMeshes runs, so MeshForLetter skips its per-letter warning during
    /// bulk creation.
    /// </summary>
    private bool isCachingMeshes = false;
	
	private static readonly SF3DTextController sharedInstance = new SF3DTextController();
    /// <summary>
    /// Meshes are shared by every letter object of a character through sharedMesh, and entries are
    /// never removed.
    /// </summary>
    private Dictionary<char, Mesh> cachedLetterMeshDictionary = new Dictionary<char, Mesh>();
	
	/// <summary>
	/// Flat tables with one byte per character pair at (first - 33) * 94 + (second - 33);
	/// OffsetBetweenLetters divides each byte by 128.
	/// </summary>
	byte[] nonSpacedKerningValues;
	byte[] spacedKerningValues;

//-------------------------------------
// Initialization
//-------------------------------------
	// Private constructor ensures SF3DTextController cannot be externally instantiated.
    private SF3DTextController()
    {
        // When false, the build path logs an error and gives the text object null letters.
        useNewApproach = true;
    }

    public static SF3DTextController SharedInstance
    {
        get
        {
            return sharedInstance;
        }
    }

    public void Update()
    {
    }

	//-------------------------------------
    // New Working Methods
    //-------------------------------------
    static int[] _letterUsageValuesForCache = new int[]{4, 1, 1, 1, 1, 6, 1, 2, 2, 1, 1, 1, 2, 13, 1, 8, 5, 6, 5, 6, 5, 5, 5, 5, 5, 4, 1, 1, 1, 5, 1, 1, 6, 2, 8, 5, 3, 1, 2, 1, 3, 3, 1, 0, 5, 5, 1, 4, 1, 2, 3, 3, 3, 1, 2, 2, 1, 1, 1, 1, 1, 1, 1, 1, 22, 5, 7, 10, 17, 1, 7, 10, 13, 1, 3, 5, 9, 17, 10, 9, 1, 18, 10, 11, 8, 1, 4, 4, 5, 3, 1, 1, 1, 1};

    public void EnableHighResolutionFonts()
    {
        resolutionScalar += 100;
    }

    public void DisableHighResolutionFonts()
    {
        resolutionScalar -= 100;
    }

    public SF3DTextGameObject New3DTextWithString(string stringText, SBUITextType textType)
    {
        return New3DTextWithString(stringText, textType, SBTextAlignment.Center);
    }

    /// <summary>
    /// Maps the alignment to a middle-row TextAnchor. An unknown value logs a warning and keeps
    /// MiddleCenter, and the material is never copied on this path.
    /// </summary>
    public SF3DTextGameObject New3DTextWithString(string stringText, SBUITextType textType, SBTextAlignment textAlignment, float sizeScalar = 1, float charSpacing = 1, int layerNumber = 0, float extrusionScalar = 1.0f, bool alwaysRenderOnTop = false)
    {
        TextAnchor textAnchor = TextAnchor.MiddleCenter;
        if (textAlignment == SBTextAlignment.Left)
            textAnchor = TextAnchor.MiddleLeft;
        else if (textAlignment == SBTextAlignment.Center)
            textAnchor = TextAnchor.MiddleCenter;
        else if (textAlignment == SBTextAlignment.Right)
            textAnchor = TextAnchor.MiddleRight;
        else
            SFDebug.LogWarning("unknown text alignment");

        return New3DTextWithString(stringText, textType, textAnchor, sizeScalar, charSpacing, false, layerNumber, extrusionScalar, alwaysRenderOnTop);
    }

    public bool useNewApproach
    {
        get;
        set;
    }
	
    /// <summary>
    /// Core build: normalizes the arguments, lays out the letters one line at a time, wraps them in
    /// a pooled text object, then applies scale and extrusion.
    /// </summary>
    SF3DTextGameObject New3DTextWithString(string stringText, SBUITextType textType, TextAnchor textAnchor, float scaleSize, float characterSpacing, bool copyMaterial, int layerNumber, float extrusionScalar, bool alwaysRenderOnTop)
    {
        // Layout adds (spacing - 1) * 2 units per character, so 0 would pull every following
        // letter 2 units left, and negative values pull them further.
        if (characterSpacing <= 0)
        {
            Debug.LogWarning("characterSpacing can't be less than or equal to 0, setting to 1, for text: "+stringText);
            characterSpacing = 1;
        }

        if (stringText == null)
            stringText = string.Empty;

        // Layer 0 means "not given" and becomes 17, so text can never be placed on layer 0 through
        // this method.
        if (layerNumber == 0)
            layerNumber = 17;

        // FlyingText.anchor is static state, shared with the FlyingText calls made when meshes are
        // generated.
        FlyingText.anchor = textAnchor;
        Material material = SBObjectCache.SharedInstance.UIMaterialForTextType(textType, alwaysRenderOnTop);
        // A copied material lets this text change its material without touching the shared one
        // returned by the cache.
        if (copyMaterial)
            material = MonoBehaviour.Instantiate(material);

        SF3DTextLetterGameObject[] textLetterGameObjects;
        if(useNewApproach == false)
        {
            Debug.LogError("Need to fix this if using old approach (add SF3dtextlettergameobjects to all of returned gameobjects");
            textLetterGameObjects = null;
        }
        else
        {
            // The anchor is mapped back to an alignment for layout; any anchor other than
            // MiddleLeft or MiddleRight lays out as centered.
            SBTextAlignment sbTextAlignment = SBTextAlignment.Center;
            if (textAnchor == TextAnchor.MiddleLeft) sbTextAlignment = SBTextAlignment.Left;
            else if (textAnchor == TextAnchor.MiddleRight) sbTextAlignment = SBTextAlignment.Right;

            bool containsNewLine = stringText.Contains("\n");
            if (!containsNewLine)
                textLetterGameObjects = NewTextGameObjectLetters(stringText, characterSpacing, sbTextAlignment);
            else
            {
                List<SF3DTextLetterGameObject> letterObjList = new List<SF3DTextLetterGameObject>();
                // Vertical distance between the centres of consecutive lines, 2.333 units.
                const float kDistanceBetweenLetters = 2.250f + 0.083f;
                string[] lines = stringText.Split(new string[] { "\n" }, StringSplitOptions.None);

                for (int lineIndex = 0; lineIndex < lines.Length; lineIndex++)
                {
                    string line = lines[lineIndex];
                    SF3DTextLetterGameObject[] newLetters = NewTextGameObjectLetters(line, characterSpacing, sbTextAlignment);
                    for (int i=0; i<newLetters.Length; i++)
                    {
                        // Centres the block vertically. With 3 lines and pitch d, the offsets are
                        // +d, 0 and -d; with 2 lines they are +d/2 and -d/2.
                        newLetters[i].transform.Translate(0, -(lineIndex*kDistanceBetweenLetters) + (lines.Length-1) * kDistanceBetweenLetters / 2.0f, 0);
                    }
                    letterObjList.AddRange(newLetters);
                }

                textLetterGameObjects = letterObjList.ToArray();
            }
        }
        
            
        // The name is only used when no pooled object is available and a new one is created.
        SF3DTextGameObject textGameObject = CachedTextGameObject(stringText);
        textGameObject.gameObject.layer = layerNumber;
        textGameObject.SetLetterGameObjects(stringText, textLetterGameObjects, textAnchor, material, copyMaterial, layerNumber, scaleSize, characterSpacing);
        if (useNewApproach && stringText.Length > 0)
        {
            // Scale goes on the first child instead of the root, and only for non-empty text.
            textGameObject.transform.GetChild(0).transform.localScale = new Vector3(scaleSize, scaleSize, scaleSize);

            foreach (SF3DTextLetterGameObject letterGameObj in textGameObject.LetterGameObjects)
            {
                letterGameObj.SetExtrusion(extrusionScalar);
            }
        }
        
        return textGameObject;
    }
	
	
    #region Letters

    /// <summary>
    /// Places each letter at a running x offset, adds kerning and spacing, then shifts the whole
    /// row for alignment. Passing a parent reparents each letter after it is positioned.
    /// </summary>
    public SF3DTextLetterGameObject[] NewTextGameObjectLetters(string text, float charSpacing = 1.0f, SBTextAlignment textAlignment = SBTextAlignment.Center, GameObject parentGameObj = null)
    {
        // Trimming removes leading and trailing whitespace, so the alignment width covers only the
        // outer glyphs.
        text = text.Trim();
        char[] chars = text.ToCharArray();
        Vector3 xOffset = Vector3.zero;
        List<SF3DTextLetterGameObject> letterObjs = new List<SF3DTextLetterGameObject>();
        for (int i = 0; i < chars.Length; i++)
        {
            // A space, or a character with no mesh, gives null. It gets no object and adds no
            // kerning, but still adds the spacing term below.
            SF3DTextLetterGameObject textLetterObj = CachedLetterGameObject(chars[i]);
            if (textLetterObj != null)
            {
                textLetterObj.transform.position = xOffset;
                if (parentGameObj != null)
                    textLetterObj.transform.parent = parentGameObj.transform;

                letterObjs.Add(textLetterObj);

                //calculate kerning for current and next letter
                if (i != chars.Length - 1)
                {
                    Vector3 kerningOffset = Vector3.zero;
                    // When the next character is a space, the pair skips over it and reads the
                    // spaced table. For example, in "a b" the offset for 'a' comes from ('a', 'b',
                    // true). A space that is second-to-last adds nothing.
                    if (chars[i + 1] != ' ')
                    {
                        kerningOffset = OffsetBetweenLetters(chars[i], chars[i + 1]);
                    }
                    else if (i + 2 < chars.Length)
                    {
                        kerningOffset = OffsetBetweenLetters(chars[i], chars[i + 2], true);
                    }
                    xOffset += kerningOffset;
                }
            }
            // Added once per character, spaces included. For example, spacing 1.5 adds 1 unit per
            // character.
            xOffset.x += (charSpacing - 1) * 2;
        }

        // Left alignment keeps a shift of 0. Center shifts by half the span from the first
        // letter's left edge to the last letter's right edge, and Right shifts by the whole span.
        // For example, letters of width 1 at x = 0 and x = 4 give a span of 5 and a center shift
        // of 2.5.
        float centerFromLeftToRight = 0;
        if (letterObjs.Count >= 2)
        {
            float leftLetterWidth = letterObjs[0].GetComponent<MeshFilter>().sharedMesh.bounds.size.x;
            float rightLetterWidth = letterObjs[letterObjs.Count - 1].GetComponent<MeshFilter>().sharedMesh.bounds.size.x;

            float x1 = letterObjs[0].transform.position.x - leftLetterWidth / 2;
            float x2 = letterObjs[letterObjs.Count - 1].transform.position.x + rightLetterWidth / 2;

            if (textAlignment == SBTextAlignment.Center)
                centerFromLeftToRight = (x2 - x1) / 2.0f;
            else if (textAlignment == SBTextAlignment.Right)
                centerFromLeftToRight = (x2 - x1);
        }
        else if (letterObjs.Count == 1)
        {
            float letterWidth = letterObjs[0].GetComponent<MeshFilter>().sharedMesh.bounds.size.x;

            if (textAlignment == SBTextAlignment.Center)
                centerFromLeftToRight = letterWidth / 2.0f;
            else if (textAlignment == SBTextAlignment.Right)
                centerFromLeftToRight = letterWidth;
        }

        for (int i = 0; i < letterObjs.Count; i++)
        {
            // Every letter gets the same horizontal shift plus a fixed downward offset.
            letterObjs[i].transform.Translate(-centerFromLeftToRight, -0.6523438f, 0);
        }

        return letterObjs.ToArray();
    }

    #endregion
	
    #region Object Caching
    /// <summary>
    /// Pops the last pooled object, so the pool is used as a stack.
    /// </summary>
    private SF3DTextGameObject CachedTextGameObject(string gameObjName)
    {
        if (_cachedTextGameObjects != null && _cachedTextGameObjects.Count > 0)
        {
            SF3DTextGameObject gameObj = _cachedTextGameObjects[_cachedTextGameObjects.Count - 1];
            _cachedTextGameObjects.RemoveAt(_cachedTextGameObjects.Count - 1);
            return gameObj;
        }
        else
        {
            return NewTextGameObject(gameObjName);
        }
    }

    private SF3DTextGameObject NewTextGameObject(string gameObjName)
    {
        GameObject textObj = new GameObject(gameObjName);
        SF3DTextGameObject textComponent = textObj.AddComponent<SF3DTextGameObject>();
        return textComponent;
    }

    /// <summary>
    /// Only tops the pool up to 250, so repeated calls create nothing once it is full. Each object
    /// waits under the pool's holding transform.
    /// </summary>
    public void PopulateTextGameObjectsCache()
    {
        if (_cachedTextGameObjects == null)
        {
            _cachedTextGameObjects = new List<SF3DTextGameObject>(kCachedTextGameObjectsSize);
        }
        while (_cachedTextGameObjects.Count < kCachedTextGameObjectsSize)
        {
            SF3DTextGameObject textGameObj = NewTextGameObject("SF3DTextGameObject");
            textGameObj.transform.parent = SBObjectCache.SharedInstance.PooledHoldingTransform();
            _cachedTextGameObjects.Add(textGameObj);
        }
    }

    /// <summary>
    /// Characters outside '!'..'~', a missing pool or an empty pool fall through to creating a new
    /// object, which is null when no mesh exists.
    /// </summary>
    public SF3DTextLetterGameObject CachedLetterGameObject(char letterCharacter)
    {
        if (letterCharacter == ' ')
            return null;

        int firstLetterIndex = letterCharacter - kCharRangeStart; // 33 - '!'
        if (letterCharacter >= '!' && letterCharacter <= '~' && _cachedListsOfLetterGameObjects != null && _cachedListsOfLetterGameObjects[firstLetterIndex].Count > 0)
        {
            List<SF3DTextLetterGameObject> cachedList = _cachedListsOfLetterGameObjects[firstLetterIndex];
            SF3DTextLetterGameObject gameObj = cachedList[cachedList.Count - 1];
            cachedList.RemoveAt(cachedList.Count - 1);
            return gameObj;
        }
        else
        {
            return NewLetterGameObject(letterCharacter);
        }
    }

    /// <summary>
    /// Returns null when there is no mesh. Otherwise it builds a GameObject with the shared mesh, a
    /// renderer using the NormalMidBright text material, and the letter component that records its
    /// character.
    /// </summary>
    private SF3DTextLetterGameObject NewLetterGameObject(char letterCharacter)
    {
        Mesh mesh = MeshForLetter(letterCharacter);

        if (mesh == null)
            return null;

        GameObject letterObj = new GameObject(letterCharacter.ToString());

        MeshFilter meshFilter = letterObj.AddComponent<MeshFilter>();
        meshFilter.sharedMesh = mesh;
        MeshRenderer meshRenderer = letterObj.AddComponent<MeshRenderer>();
        meshRenderer.material = SBObjectCache.SharedInstance.UIMaterialForTextType(SBUITextType.NormalMidBright);

        SF3DTextLetterGameObject textLetterGameObject = letterObj.AddComponent<SF3DTextLetterGameObject>();

        textLetterGameObject.LetterCharacter = letterCharacter;
        return textLetterGameObject;
    }

    /// <summary>
    /// Stops animations first, then returns highlight letters and normal letters to their character
    /// pools and resets them, and clears both lists. This needs PopulateLetterGameObjectCache to
    /// have run, because returning a letter indexes the pool array. The text object itself is not
    /// pooled here.
    /// </summary>
    public void RecycleLetterGameObjectsFromTextGameObject(SF3DTextGameObject textGameObj)
    {
        textGameObj.StopAllAnimations();
        if (textGameObj.SelectedHighlightLetters != null)
        {
            for (int i = 0; i < textGameObj.SelectedHighlightLetters.Count; i++)
            {
                SF3DTextLetterGameObject letterGameObj = textGameObj.SelectedHighlightLetters[i];
                if (letterGameObj != null)
                {
                    SetupLetterGameObjectIntoCache(letterGameObj, letterGameObj.LetterCharacter);
                    ResetLetterGameObject(letterGameObj);
                }
            }
            textGameObj.SelectedHighlightLetters.Clear();
        }
        for (int i = 0; i < textGameObj.LetterGameObjects.Count; i++)
        {
            SF3DTextLetterGameObject letterGameObj = textGameObj.LetterGameObjects[i];
            if (letterGameObj != null)
            {
                SetupLetterGameObjectIntoCache(letterGameObj, letterGameObj.LetterCharacter);
                ResetLetterGameObject(letterGameObj);
            }
        }
        textGameObj.LetterGameObjects.Clear();
    }

    /// <summary>
    /// Restores an identity local transform and makes the letter visible and active again, so the
    /// next user receives it in a neutral state.
    /// </summary>
    private void ResetLetterGameObject(SF3DTextLetterGameObject letterGameObj)
    {
        letterGameObj.transform.localPosition = Vector3.zero;
        letterGameObj.transform.localRotation = Quaternion.identity;
        letterGameObj.transform.localScale = Vector3.one;
        //stop brick animations
        letterGameObj.ResetForCacheRecycle();
        //resetbrickvisibility
        letterGameObj.GetComponent<MeshRenderer>().enabled = true;
        letterGameObj.gameObject.SetActive(true);
    }

    /// <summary>
    /// Each pool holds value * 2 + 1 letters, doubled on Apple TV. For example, a value of 5 gives
    /// 11, or 22 on Apple TV. Existing pools are only topped up.
    /// </summary>
    public void PopulateLetterGameObjectCache()
    {
        if (_cachedListsOfLetterGameObjects == null)
        {
            _cachedListsOfLetterGameObjects = new List<SF3DTextLetterGameObject>[kCharRangeLength];
        }
        for (int i=0; i < _cachedListsOfLetterGameObjects.Length; i++)
        {
            //x2 to fit number pressed, number selected, number being recycled and another one because clicking too fast causes the same word to be on both (and doubling responsibilities won't fix it completely)
            int maximumSupportedUsage = _letterUsageValuesForCache[i] * 2 + 1;
            if (SFEngineController.DeviceIsAppleTV())
                maximumSupportedUsage *= 2;

            if (_cachedListsOfLetterGameObjects[i] == null)
            {
                _cachedListsOfLetterGameObjects[i] = new List<SF3DTextLetterGameObject>(maximumSupportedUsage);
            }
            while (_cachedListsOfLetterGameObjects[i].Count < maximumSupportedUsage)
            {
                char letter = (char)(i + kCharRangeStart);
                SF3DTextLetterGameObject newLetterGameObj = NewLetterGameObject(letter);
                SetupLetterGameObjectIntoCache(newLetterGameObj, letter);
            }
        }
    }

    /// <summary>
    /// The letter is reparented under the holding transform before the range check. Characters
    /// outside 33..126 are destroyed instead of pooled.
    /// </summary>
    private void SetupLetterGameObjectIntoCache(SF3DTextLetterGameObject newLetterGameObj, char letterCharacter)
    {
        newLetterGameObj.transform.parent = SBObjectCache.SharedInstance.PooledHoldingTransform();
        if (letterCharacter < kCharRangeStart || letterCharacter > kCharRangeEnd)
        {
            GameObject.Destroy(newLetterGameObj.gameObject);
            return;
        }
        _cachedListsOfLetterGameObjects[letterCharacter - kCharRangeStart].Add(newLetterGameObj);
    }

    /// <summary>
    /// Requires every pool list to exist, meaning PopulateLetterGameObjectCache has run.
    /// </summary>
    public void PrintLetterUsageStats()
    {
        string arraysString = "_letterUsageValuesForCache = new int[] {";
        for (int i = 0; i < _cachedListsOfLetterGameObjects.Length; i++)
        {
            arraysString += (_cachedListsOfLetterGameObjects[i].Count).ToString();
            if (i != _cachedListsOfLetterGameObjects.Length - 1)
            {
                arraysString += ", ";
            }
        }
        arraysString += "};";

        Debug.Log(arraysString);
    }

    /// <summary>
    /// Builds meshes for '!' to '~', then lays out a row of every character under a temporary
    /// object placed on the camera at 50 units short of the far clip plane, scaled 5x. The row is
    /// destroyed after 0.1 seconds together with its parented letters.
    /// </summary>
    public void CacheLetterMeshes(Camera cam)
    {
        isCachingMeshes = true;
        for (int i = kCharRangeStart; i <= kCharRangeEnd; i++)
        {
            char letter = (char)i;
            MeshForLetter(letter);
        }

        char[] sortedChars = new char[kCharRangeLength];
        for (int i = 0; i < kCharRangeLength; i++)
        {
            sortedChars[i] = (char)(i + kCharRangeStart);
        }
        string sortedString = new string(sortedChars);

        GameObject tempObj = new GameObject("Cache Letter Temp Holder");

        NewTextGameObjectLetters(sortedString, 1.0f, SBTextAlignment.Center, tempObj);
        tempObj.transform.parent = cam.transform;
        tempObj.transform.localPosition = new Vector3(0, 0, cam.farClipPlane - 50);
        tempObj.transform.localScale = Vector3.one*5.0f;
        GameObject.Destroy(tempObj, 0.1f);
        isCachingMeshes = false;
    }

    /// <summary>
    /// Returns the cached mesh, or has FlyingText build a single-letter object, takes its mesh, and
    /// destroys the object. The vertices are shifted by minus the bounds extents, every tangent is
    /// set to (-1, 0, 0, -1), and the result is cached. No object gives null without caching, so
    /// the lookup repeats on every call; more than one object logs an error.
    /// </summary>
    public Mesh MeshForLetter(char letter)
    {
        if (letter == ' ')
            return null;

        if (cachedLetterMeshDictionary.ContainsKey(letter))
        {
            return cachedLetterMeshDictionary[letter];
        }

        GameObject[] letterGOs = FlyingText.GetObjectsArray(letter.ToString());
        if (letterGOs.Length == 1)
        {
            Mesh result = letterGOs[0].GetComponent<MeshFilter>().sharedMesh;
            GameObject.Destroy(letterGOs[0]);

            //Adjust verts for anchor center
            Vector3 extents = result.bounds.extents;
            Vector3[] meshVerts = result.vertices;
            for (int i = 0; i < meshVerts.Length; i++)
            {
                meshVerts[i] -= extents;
            }

            result.vertices = meshVerts;

            Vector4[] newTangents = new Vector4[result.vertexCount];
            for (int t = 0; t < newTangents.Length; t++) {
                newTangents[t] = new Vector4(-1,0,0,-1);
            }
            result.tangents = newTangents;

            cachedLetterMeshDictionary.Add(letter, result);
            if(!isCachingMeshes)
                Debug.LogWarning("Created mesh for letter: " + letter);
            return result;
        }
        else if (letterGOs.Length == 0)
        {
            return null;
        }

        Debug.LogError("wtf? Count is: " + letterGOs.Length + "for firstLetter: " + letter);
        return null;
    }

    #endregion

	/// <summary>
	/// Stores the static byte arrays by reference, without copying them.
	/// </summary>
	public void CacheKerningDictionaries(){
		nonSpacedKerningValues = SF3DTextControllerDataCache.nonSpacedKerningByteValues;
		spacedKerningValues = SF3DTextControllerDataCache.spacedKerningByteValues;
	}

    /// <summary>
    /// For example, 'A' and 'V' give (65 - 33) * 94 + (86 - 33) = 3061. Bytes are unsigned, so
    /// offsets run from 0 to 255 / 128 ≈ 1.99 units and are never negative. The bounds check uses
    /// only the non-spaced table's length.
    /// </summary>
    public Vector3 OffsetBetweenLetters(char firstLetter, char secondLetter, bool withSpaceInBetween = false)
    {
		if(nonSpacedKerningValues == null || spacedKerningValues == null)
			CacheKerningDictionaries();
		
		int arrayIndex = (firstLetter - kCharRangeStart) * kCharRangeLength + (secondLetter - kCharRangeStart);
		if(arrayIndex < 0 || arrayIndex >= nonSpacedKerningValues.Length){
			Debug.LogWarning("arrayIndex out of bounds: " + arrayIndex + " for firstLetter: '" + firstLetter + "' secondLetter: '" + secondLetter + "' spaceInBetween: " + withSpaceInBetween);
			return Vector3.zero;
		}
		
		if(withSpaceInBetween == false)
        	return new Vector3((nonSpacedKerningValues[arrayIndex])/128.0f, 0, 0);
		else
        	return new Vector3((spacedKerningValues[arrayIndex])/128.0f, 0, 0);
    }

    /// <summary>
    /// Measures the horizontal distance between two letters, optionally with a space between them,
    /// by having FlyingText build both and subtracting their positions. Listed pairs and unexpected
    /// object counts return 1.
    /// </summary>
    public float NonCachedOffsetBetweenLetters(char firstLetter, char secondLetter, bool withSpaceInBetween = false)
    {
        //These combos returned odd kerning values, Need to investigate these more.
        if ((firstLetter == '<' && secondLetter == '>') || (firstLetter == '<' && secondLetter == '<') || (firstLetter == '>' && secondLetter == '>'))
        {
            Debug.LogWarning("Kerning for " + firstLetter + " and " + secondLetter + " is unknown!");
            return 1;
        }

        Debug.LogWarning("NonCachedOffsetBetweenLetters called for: " + firstLetter + " and " + secondLetter);

        GameObject[] letterGOs = FlyingText.GetObjectsArray(firstLetter + (withSpaceInBetween ? " " : string.Empty) + secondLetter);
        if (letterGOs.Length == 2)
        {
            Vector3 diff = letterGOs[1].transform.position - letterGOs[0].transform.position;
            GameObject.Destroy(letterGOs[0]);
            GameObject.Destroy(letterGOs[1]);

            return diff.x;
        }
        else
        {
            Debug.LogError("wtf? Count is: " + letterGOs.Length + "for firstLetter: " + firstLetter + " / " + (int)firstLetter + " secondLetter: " + secondLetter + " / " + (int)secondLetter + " withSpace: " + withSpaceInBetween);
            return 1;
        }
    }
}
