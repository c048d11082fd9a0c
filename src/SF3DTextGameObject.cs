/*
 * Turns a set of per-character mesh objects into one 3D text label, then lays it out, colours it,
 * animates it and makes it tappable. SetLetterGameObjects must run first: it creates the parent
 * object, groups multi-line letters into line objects, repositions each letter and records the
 * label bounds that sizing and tap areas rely on. After that, the colour, concavity, shadow and
 * highlight methods work on the same LetterGameObjects list. Timed effects come from three
 * sources: an SFAnimatedValueSet advanced in Update, HOTween tweens for the tilt and slide
 * animations, and DOTween tweens tagged with a per-instance id for the repeating highlight. A
 * shared finish callback ties these together and restarts a highlight that Animate interrupted.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;

using DG.Tweening;

public class SF3DTextGameObject : SF3DUIInputResponder
{
    /// <summary>
    /// Letters in layout order, filled by SetLetterGameObjects. Space letters are kept in the list
    /// but deactivated, so indexes here follow the meshed characters rather than the raw Text
    /// string.
    /// </summary>
    public List<SF3DTextLetterGameObject> LetterGameObjects;

    /// <summary>
    /// Created by SetLetterGameObjects and used as the tap-response transform, so
    /// TransformForButtonTapResponse returns null until that call has run.
    /// </summary>
    public GameObject MainTextParentGameObject { get; private set; }
    public string Text { get; private set; }
    public float TextScale { get; private set; }
    public float TextCharacterSpacing { get; private set; }

    // MARK: - Input
    DidSelectUIText DidSelectTextResponder;

    /// <summary>
    /// World-space extents of all letters, built during SetLetterGameObjects. Size, MenuFocusSize
    /// and the tap collider are all derived from it.
    /// </summary>
    SFCuboidSides textBounds;
    TextAnchor textAnchor;

    /// <summary>
    /// Maps the stored anchor back to an alignment so a copy of this label, such as the shadow, can
    /// be created with the same layout. Only the three middle anchors are recognised; any other
    /// anchor logs a warning and reports Center.
    /// </summary>
    public SBTextAlignment TextAlignment
    {
        get
        {
            if (textAnchor == TextAnchor.MiddleLeft)
            {
                return SBTextAlignment.Left;
            }
            else if (textAnchor == TextAnchor.MiddleCenter)
            {
                return SBTextAlignment.Center;
            }
            else if (textAnchor == TextAnchor.MiddleRight)
            {
                return SBTextAlignment.Right;
            }
            else
            {
                Debug.LogWarning("Unmatchable text anchor: " + textAnchor);
                return SBTextAlignment.Center;
            }
        }
    }
    
    /// <summary>
    /// Advances the per-letter animations from Animate and the disabled-state fade from
    /// SetDisabledState. They use the time type chosen by the most recent Animate call, or Menu if
    /// Animate has not run.
    /// </summary>
    void Update()
    {
        if (animatorSet != null)
        {
            animatorSet.Update(SFTime.deltaTime(animatorTimeType));
        }
    }
    
    /// <summary>
    /// True once the letters share a material that belongs to this label, so SetMaterialColors
    /// instantiates at most one copy before recolouring.
    /// </summary>
    bool currentMaterialIsCopied;
    
    /// <summary>
    /// Replaced with a new set on every Animate call, so any values still running in the old set
    /// (including a disabled-state fade) stop advancing.
    /// </summary>
    SFAnimatedValueSet animatorSet;
    SFTimeType animatorTimeType = SFTimeType.Menu;

    /// <summary>
    /// Only the y component is read, as half of it raises the start or end point of the random
    /// slide animations.
    /// </summary>
    public Vector3 animationTweakValue = Vector3.one;
    /// <summary>
    /// Set by Animate after it stops a running highlight, so TextAnimationFinished can restart the
    /// highlight once the animation ends.
    /// </summary>
    bool wasHighlightingTextPriorToAnimate = false;

    /// <summary>
    /// One-shot callback, cleared after the first time TextAnimationFinished invokes it.
    /// </summary>
    TextAnimationDidFinishDelegate animationDidFinishMethod;
    /// <summary>
    /// Handle of the highlight loop. Being non-null is what HighlightAnimationIsActive tests and
    /// what keeps co_AddHighlightAnimation looping, so setting it to null ends the loop.
    /// </summary>
    Coroutine highlightEffectCoroutine;

    float highlightInitialDelay;
    float highlightRepeatDelay;

    /// <summary>
    /// Zero means no id has been assigned yet. Once assigned, the id tags every DOTween highlight
    /// tween so they can be completed or sped up as a group.
    /// </summary>
    int highlightHOTweenId = 0;
    float highlightAnimationPerLetterDelay = 0.05f;
    float highlightAnimationLetterEffectDuration = 0.6f;
    float highlightAnimationZOffset = 0.5f;

    /// <summary>
    /// x holds the downward offset and y the outward offset passed to the last ApplyConcavity call,
    /// so they can be replayed on a shadow copy.
    /// </summary>
    public Vector2 concavityDiameter = new Vector2(0f, 0f);
    public float concavityAngleSpan = 0;

    /// <summary>
    /// Captured the first time SetDisabledState runs (Color.clear means not yet captured), and used
    /// as the fully enabled end of the grey-out blend.
    /// </summary>
    Color startingMainColor;
    Color startingReflectColor;

    /// <summary>
    /// Takes ownership of prebuilt letter objects and lays them out. In a single-line label every
    /// letter ends up under MainTextParentGameObject. With newlines, each letter ends up under a
    /// per-line object, and those line objects sit under the parent. The parent must exist before
    /// the line grouping, because the line objects are parented through
    /// TransformForButtonTapResponse. With an empty array, the method returns after creating the
    /// parent, so the textBounds field is not updated.
    /// </summary>
    public void SetLetterGameObjects(string stringText, SF3DTextLetterGameObject[] letterObjsIn, TextAnchor textAnchorIn, Material letterMaterial, bool materialIsCopied, int layerNumber, float scaleSize, float characterSpacing)
    {
        LetterGameObjects = new List<SF3DTextLetterGameObject>(letterObjsIn.Length);
        Text = stringText;

        textAnchor = textAnchorIn;
        TextScale = scaleSize;
        TextCharacterSpacing = characterSpacing;
        currentMaterialIsCopied = materialIsCopied;

        MainTextParentGameObject = new GameObject(stringText);
        MainTextParentGameObject.layer = layerNumber;

        // The parent takes this object's world position and rotation before being attached, so its
        // local frame lines up with this object.
        SFUnityExtensionsClass.CopyPositionAndRotationSF(MainTextParentGameObject.transform, transform, Space.World);
        MainTextParentGameObject.transform.parent = transform;

        if (letterObjsIn.Length == 0)
        {
            return;
        }
        Vector3 letterRendererSize;
        // Added to every letter's local y after the extents shift.
        float correction = 0.0918845f;
        // Starts at inverse extremes so the first letter's corners always replace every side.
        SFCuboidSides textBounds = new SFCuboidSides();
        textBounds.SetBoundsToInverseExtreme();

        bool containsLines = stringText.Contains("\n");

        // Filled only for multi-line text. It maps each line object to a negative or zero x shift
        // that the older mesh path applies to that line's letters.
        Dictionary<GameObject, float> lineToOffsetLookup = null;
        if (containsLines)
        {
            lineToOffsetLookup = new Dictionary<GameObject, float>();

            Dictionary<float, GameObject> yPositionToGroupObjectLookup = new Dictionary<float, GameObject>();

            Dictionary<GameObject, float> lineToMaxXOffsetLookup = new Dictionary<GameObject, float>();

            // Letters are grouped into lines by local y. Two letters join the same line when
            // Mathf.Approximately considers their y values equal, and each line remembers the
            // largest letter x seen on it.
            for (int i = 0; i < letterObjsIn.Length; i++)
            {
                SF3DTextLetterGameObject letterObj = letterObjsIn[i];
                float positionY = letterObj.transform.localPosition.y;
                float positionX = letterObj.transform.localPosition.x;

                GameObject correctLineForLetter = null;

                foreach (float yPosition in yPositionToGroupObjectLookup.Keys)
                {
                    if (Mathf.Approximately(yPosition, positionY))
                    {
                        correctLineForLetter = yPositionToGroupObjectLookup[yPosition];
                        break;
                    }
                }

                // No existing line matched this y, so a new line object is made at the parent's
                // origin with no rotation, and this letter's x becomes the first maximum for that
                // line.
                if (!correctLineForLetter)
                {
                    correctLineForLetter = new GameObject("Line " + positionY);

                    correctLineForLetter.transform.parent = TransformForButtonTapResponse();
                    correctLineForLetter.transform.localRotation = Quaternion.identity;
                    correctLineForLetter.transform.localPosition = Vector3.zero;

                    yPositionToGroupObjectLookup.Add(positionY, correctLineForLetter);
                    lineToMaxXOffsetLookup.Add(correctLineForLetter, positionX);
                }

                letterObj.transform.parent = correctLineForLetter.transform;
                if (positionX > lineToMaxXOffsetLookup[correctLineForLetter])
                {
                    lineToMaxXOffsetLookup[correctLineForLetter] = positionX;
                }
            }

            //Setup proper line offsets
            float maxOfMaxX = 0;
            foreach (float maxX in lineToMaxXOffsetLookup.Values)
            {
                if (maxX > maxOfMaxX)
                {
                    maxOfMaxX = maxX;
                }
            }

            foreach (GameObject lineObj in lineToMaxXOffsetLookup.Keys)
            {
                lineToOffsetLookup.Add(lineObj, (lineToMaxXOffsetLookup[lineObj] - maxOfMaxX) / 2);
            }
        }


        for (int i = 0; i < letterObjsIn.Length; ++i)
        {
            SF3DTextLetterGameObject letterObject = letterObjsIn[i];

            letterObject.gameObject.layer = layerNumber;
            letterObject.GetComponent<Renderer>().material = letterMaterial;

            // letterRendererSize keeps the unmodified mesh extents for the bounds below.
            // meshRendererExtents is a separate copy that the older path may widen by the line
            // offset.
            letterRendererSize = Vector3.zero;

            Mesh letterGameObjectMesh = letterObject.GetComponent<MeshFilter>().sharedMesh;
            letterRendererSize = letterGameObjectMesh.bounds.extents;

            Vector3 meshRendererExtents = letterGameObjectMesh.bounds.extents;

            // Older path: every vertex of the shared mesh is moved back by the (possibly
            // line-offset) extents, and the transform below moves forward by the same vector.
            // Subtracting a negative line offset makes that vector larger for shorter lines.
            // Example: offset -2 and extents x 0.4 give a shift of 2.4.
            if (!SF3DTextController.SharedInstance.useNewApproach)
            {
                if (lineToOffsetLookup != null && letterObject.transform.parent != null && lineToOffsetLookup.ContainsKey(letterObject.transform.parent.gameObject))
                {
                    meshRendererExtents.x -= lineToOffsetLookup[letterObject.transform.parent.gameObject];
                }

                //Shift the mesh verts to the correct spot so pivot point is centered on text
                Vector3[] meshVertices = letterGameObjectMesh.vertices;
                for (int j = 0; j < meshVertices.Length; j++)
                {
                    meshVertices[j] -= meshRendererExtents;
                }
                letterGameObjectMesh.vertices = meshVertices;

                //Correct for odd -2 tangents bug on some phones
                Vector4[] newTangents = new Vector4[letterGameObjectMesh.vertexCount];
                for (int k = 0; k < newTangents.Length; k++)
                {
                    newTangents[k] = new Vector4(-1, 0f, 0f, -1f);
                }
                letterGameObjectMesh.tangents = newTangents;
            }
            
            // The transform moves by the extents vector, and on y also by the correction. On the
            // newer path the extents were not adjusted by the line offset.
            Vector3 addedLocalPosition = letterObject.transform.localPosition;
            addedLocalPosition += meshRendererExtents;

            addedLocalPosition.y += correction;

            letterObject.transform.localPosition = addedLocalPosition;

            // Two opposite corners of the letter are formed from its world position plus or minus
            // its unscaled mesh extents. The left corner is upper-front and the right corner is
            // lower-back. These corners widen the running bounds.
            Vector3 leftVector = letterObject.transform.position;
            leftVector.x -= letterRendererSize.x;
            leftVector.y += letterRendererSize.y;
            leftVector.z -= letterRendererSize.z;

            Vector3 rightVector = letterObject.transform.position;
            rightVector.x += letterRendererSize.x;
            rightVector.y -= letterRendererSize.y;
            rightVector.z += letterRendererSize.z;

            if (leftVector.x < textBounds.left)
            {
                textBounds.left = leftVector.x;
            }
            if (leftVector.y > textBounds.top)
            {
                textBounds.top = leftVector.y;
            }
            if (leftVector.z < textBounds.front)
            {
                textBounds.front = leftVector.z;
            }
            if (rightVector.x > textBounds.right)
            {
                textBounds.right = rightVector.x;
            }
            if (rightVector.y < textBounds.bottom)
            {
                textBounds.bottom = rightVector.y;
            }
            if (rightVector.z > textBounds.back)
            {
                textBounds.back = rightVector.z;
            }

            // Multi-line letters are already attached to their line objects. Single-line letters
            // are attached to the main parent only now, after their position has been adjusted.
            if (!containsLines)
            {
                letterObject.transform.parent = MainTextParentGameObject.transform;
            }
            // The snapshot is taken after all positioning, so later resets and animations return
            // letters to this laid-out state.
            letterObject.StoreInitialAwakeValues();
            LetterGameObjects.Add(letterObject);

            // Spaces keep a list slot but are hidden.
            if (letterObject.gameObject.name == " ")
            {
                letterObject.gameObject.SetActive(false);
            }
        }

        // Copies the local bounds into the field that the local variable above shadowed.
        this.textBounds = textBounds;
    }
    
    public int LetterGameObjectsCount()
    {
        return LetterGameObjects.Count;
    }

    /// <summary>
    /// Uses the List indexer, so an index outside 0..Count-1 throws.
    /// </summary>
    public GameObject LetterGameObjectAtIndex(int index)
    {
        return LetterGameObjects[index].gameObject;
    }

    /// <summary>
    /// Concatenates each letter's character in list order, so characters without a letter object
    /// are not included.
    /// </summary>
    public string StringWithOnlyMeshedCharacters()
    {
        string retValue = string.Empty;
        foreach (SF3DTextLetterGameObject letter in LetterGameObjects)
        {
            retValue += letter.CharacterString();
        }
        return retValue;
    }

    /// <summary>
    /// Moves letters rangeStart through rangeEnd, inclusive, under a new group object and scales
    /// that group. Example: with letters at local x 0 and 4, the group sits at 2, and a scale of
    /// 1.5 pushes the outer letters to 3 units from the centre. An out-of-range index logs an error
    /// and returns an unattached empty GameObject instead of null.
    /// </summary>
    public GameObject GroupAndScaleLettersInRange (int rangeStart, int rangeEnd, float scale = 1)
    {
        if (rangeStart >= LetterGameObjects.Count || rangeEnd >= LetterGameObjects.Count) {
            Debug.LogError ("Index out of range for letter grouping");
            return new GameObject ();
        }
        Transform parentTransform = LetterGameObjects [rangeStart].transform;
        Transform transformOfGroupingObject = new GameObject ("Text Subgroup").transform;
        // The group becomes a sibling of the first letter and copies its local transform. It is
        // then moved to the midpoint of the two end letters before any letter is reparented, so
        // scaling happens about that midpoint.
        transformOfGroupingObject.parent = parentTransform.parent;
        
        SFUnityTransformUtilities.CopyFullTransformToTargetFromSource (transformOfGroupingObject.gameObject, parentTransform.gameObject, Space.Self);
        transformOfGroupingObject.transform.localPosition = (LetterGameObjects [rangeStart].transform.localPosition + LetterGameObjects [rangeEnd].transform.localPosition) / 2;
        for (int i = rangeStart; i <= rangeEnd; i++) {
            LetterGameObjects [i].transform.parent = transformOfGroupingObject;
        }
        transformOfGroupingObject.transform.localScale = Vector3.one * scale;
        return transformOfGroupingObject.gameObject;
    }

    /// <summary>
    /// Moves the first child of the main parent down by yDelta and the last child up by yDelta, and
    /// leaves a middle child where it is. For multi-line text these children are the line objects.
    /// Any child count other than 2 or 3 only logs a warning.
    /// </summary>
    public void CompressLinesByLocalYDelta(float yDelta)
    {
        if (MainTextParentGameObject.transform.childCount == 2 || MainTextParentGameObject.transform.childCount == 3)
        {
            //more than 2 not supported yet
            MainTextParentGameObject.transform.GetChild(0).localPosition = new Vector3(0, -yDelta, 0);
            MainTextParentGameObject.transform.GetChild(MainTextParentGameObject.transform.childCount - 1).localPosition = new Vector3(0, yDelta, 0);
        }
        else
        {
            Debug.LogWarning("Can't, no support for labels with number of lines: " + MainTextParentGameObject.transform.childCount);
        }
    }

    /// <summary>
    /// Assigns the same material to every letter, replacing any per-letter colouring.
    /// </summary>
    public void SetAllLettersToMaterial(Material mat)
    {
        for (int i = 0; i < LetterGameObjects.Count; i++)
        {
            LetterGameObjects[i].GetComponent<Renderer>().material = mat;
        }
    }

    /// <summary>
    /// Reads the label colour from the first letter only, and returns Color.clear when there are no
    /// letters or the first one is missing.
    /// </summary>
    public Color MaterialMainColor()
    {
        if (LetterGameObjects.Count == 0 || LetterGameObjects[0] == null)
        {
            return Color.clear;
        }
        return LetterGameObjects[0].GetComponent<Renderer>().material.color;
    }

    /// <summary>
    /// Reads the shader's _ReflectColor property from the first letter, and returns Color.clear
    /// under the same conditions as MaterialMainColor.
    /// </summary>
    public Color MaterialReflectionColor()
    {
        if (LetterGameObjects.Count == 0 || LetterGameObjects[0] == null)
        {
            return Color.clear;
        }
        return LetterGameObjects[0].GetComponent<Renderer>().material.GetColor("_ReflectColor");
    }

    /// <summary>
    /// Recolours the whole label with one material taken from the first letter. That material is
    /// instantiated once if the label does not yet own a copy. Color.clear in either argument means
    /// leave that colour unchanged, so a fully transparent black cannot be set this way. Every
    /// letter then receives that single material, so colours set earlier on individual letters are
    /// overwritten. Returns this for chaining.
    /// </summary>
    public SF3DTextGameObject SetMaterialColors(Color mainColorIn, Color reflectionColorIn)
    {
        if (LetterGameObjects.Count == 0 || LetterGameObjects[0] == null)
        {
            return this;
        }

        Material newMat = LetterGameObjects[0].GetComponent<Renderer>().material;

        //If not copied, do that
        if (!currentMaterialIsCopied)
        {    
            newMat = Instantiate(newMat);
            currentMaterialIsCopied = true;
        }

        if (mainColorIn != Color.clear)
        {
            newMat.color = mainColorIn;
        }
        if (reflectionColorIn != Color.clear)
        {
            SFUnityMaterialUtilities.SetReflectionColorOfMaterial(reflectionColorIn, newMat);
        }

        for (int i = 0; i < LetterGameObjects.Count; ++i)
        {
            LetterGameObjects[i].GetComponent<Renderer>().material = newMat;
        }

        return this;
    }

    /// <summary>
    /// Changes only the main colour, by passing Color.clear for the reflection colour.
    /// </summary>
    public void SetMaterialMainColor(Color colorIn)
    {
        SetMaterialColors(colorIn, Color.clear);
    }

    /// <summary>
    /// Changes only the reflection colour, by passing Color.clear for the main colour.
    /// </summary>
    public void SetMaterialReflectionColor(Color colorIn)
    {
        SetMaterialColors(Color.clear, colorIn);
    }

    /// <summary>
    /// Changes one letter's material colour and reassigns it to that letter. The List indexer
    /// throws for an index out of range.
    /// </summary>
    public void SetMaterialColorForCharacterAtIndex(int index, Color colorIn)
    {
        Material newMat = LetterGameObjects[index].GetComponent<Renderer>().material;
       
        newMat.color = colorIn;
                
        LetterGameObjects[index].GetComponent<Renderer>().material = newMat;
    }

    /// <summary>
    /// Hides the letter meshes by disabling their MeshRenderer components, without deactivating the
    /// objects.
    /// </summary>
    public void DisableAllRenderers()
    {
        for (int i = 0; i < LetterGameObjects.Count; ++i)
        {
            LetterGameObjects[i].GetComponent<MeshRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// Recolours every occurrence of subString with one new material. Spaces are dropped from both
    /// strings, and newlines from Text, and the cleaned text must have exactly as many characters
    /// as there are letters. Matches may overlap. Example: Text "AB AB" with subString "AB" becomes
    /// "ABAB", matches start at 0 and 2, and letters 0 to 3 are recoloured.
    /// </summary>
    public void SetSubTextSectionToColors(string subString, Color mainColorIn, Color reflectionColorIn)
    {
        char[] subStringCharacterArray = subString.Replace(" ", string.Empty).ToCharArray();
        char[] textCharacterArray = Text.Replace(" ", string.Empty).Replace("\n", string.Empty).ToCharArray();
        // A length mismatch means character indexes cannot be mapped to letter objects. The loop
        // only logs where the text and the letter names first diverge, and the method colours
        // nothing.
        if (textCharacterArray.Length != LetterGameObjects.Count)
        {
            Debug.LogWarning("Character length mismatch, textCharLength: " + textCharacterArray.Length + " letter gameobjs: " + LetterGameObjects.Count);

            for (int i = 0; i < Mathf.Min(textCharacterArray.Length, LetterGameObjects.Count); i++)
            {
                if (textCharacterArray[i].ToString() != LetterGameObjects[i].name)
                {
                    Debug.Log("--- Mismatch at index: " + i + " character: " + textCharacterArray[i] + " vs " + LetterGameObjects[i].name);
                }
            }
            return;
        }
        if (subStringCharacterArray.Length > textCharacterArray.Length)
        {
            Debug.LogWarning("Substring bigger than text, textCharLength: " + textCharacterArray.Length + " substring: " + subStringCharacterArray.Length);
            return;
        }

        List<int> indexesFoundAtEveryMatch = new List<int>();
        for (int i = 0; i < textCharacterArray.Length; i++)
        {
            //Find the start of the substring
            if (textCharacterArray[i] == subStringCharacterArray[0])
            {
                //Then find the end
                bool endMatchesSubstring = true;
                // Every remaining substring character is checked. Running past the end of the text
                // or any differing character rejects this start index.
                for (int j = 1; j < subStringCharacterArray.Length; j++)
                {
                    if (i + j >= textCharacterArray.Length)
                    {
                        endMatchesSubstring = false;
                    }
                    else if (textCharacterArray[i + j] != subStringCharacterArray[j])
                    {
                        endMatchesSubstring = false;
                    }
                }
                if (endMatchesSubstring)
                {
                    indexesFoundAtEveryMatch.Add(i);                
                }
            }
        }

        if (indexesFoundAtEveryMatch.Count == 0)
        {
            Debug.LogWarning("No substrings found in " + Text + " for " + subString);
            return;
        }

        //Setup special material
        Material newMat = LetterGameObjects[0].GetComponent<Renderer>().material;
        newMat = UnityEngine.Object.Instantiate(newMat);
        
        newMat.color = mainColorIn;
        SFUnityMaterialUtilities.SetReflectionColorOfMaterial(reflectionColorIn, newMat);
        
        for (int i = 0; i < indexesFoundAtEveryMatch.Count; ++i)
        {
            int index = indexesFoundAtEveryMatch[i];

            for (int k = 0; k < subStringCharacterArray.Length; k++)
            {
                LetterGameObjects[index + k].GetComponent<Renderer>().material = newMat;
            }
        }
    }

    public SF3DTextAnimationType LastAnimatedAnimationType { get; private set; }
    public SF3DTextAnimationType ActiveAnimatedAnimationType { get; private set; }

    /// <summary>
    /// Clears the animated-value set without replacing it, and stops any highlight immediately so
    /// its tweens finish and letters return to their starting transforms.
    /// </summary>
    public void StopAllAnimations()
    {
        if (animatorSet != null)
        {
            animatorSet.RemoveAllAnimatedValues (false);
        }

        if (HighlightAnimationIsActive())
        {
            StopHighlightAnimation(true);
                
        }

    }
    /// <summary>
    /// Shared by all instances, so each label that starts a highlight gets a distinct tween id
    /// above the base value.
    /// </summary>
    static int _highlightAnimationsCount = 0;

    /// <summary>
    /// Starts one of the letter animations. Scale and flip types are driven by animatorSet and
    /// report completion through a timed coroutine. Tilt and slide types use HOTween tweens, and
    /// their completion comes from the first tween that finishes. In reverse order, i still counts
    /// the stagger step while j walks letters from the last one. Example: 5 letters with duration
    /// 0.5 give a perDelay of 0.015, so the last letter starts first and letter 0 starts 0.06
    /// later.
    /// </summary>
    public void Animate(SF3DTextAnimationType animationType, float duration = 0.5f, TextAnimationDidFinishDelegate didFinishCallback = null, bool timeScaleIndependant = true, SFTimeType timeTypeIn = SFTimeType.Menu, bool reverseLetterAnimationOrder = false)
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }

        // StopHighlightAnimation clears wasHighlightingTextPriorToAnimate, so the flag must be set
        // after the call so that TextAnimationFinished resumes the highlight.
        if (HighlightAnimationIsActive())
        {
            StopHighlightAnimation(true);
            wasHighlightingTextPriorToAnimate = true;
        }

        //sets next target values
        animatorSet = new SFAnimatedValueSet();
        animatorTimeType = timeTypeIn;

        LastAnimatedAnimationType = animationType;
        ActiveAnimatedAnimationType = animationType;

        // The HOTween update type only applies to the tilt and slide branches. The animatorSet
        // branches take their timing from animatorTimeType instead.
        Holoville.HOTween.UpdateType updateType = timeScaleIndependant ? Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate : Holoville.HOTween.UpdateType.Update;

        animationDidFinishMethod = didFinishCallback;

        int order = reverseLetterAnimationOrder ? -1 : 1;
        int startingPoint = reverseLetterAnimationOrder ? LetterGameObjects.Count - 1 : 0;

        if (animationType == SF3DTextAnimationType.ScaleRandomRotateIn)
        {
            // The total wait covers the base duration plus one stagger per letter. Example: 10
            // letters with duration 0.5 wait 0.5 + 10 × 0.015 = 0.65 seconds.
            float perDelay = 0.03f * duration;

            for (int i = 0, j = startingPoint; reverseLetterAnimationOrder ? j >= 0 : j < LetterGameObjects.Count; i++, j += order)
            {
                SF3DTextLetterGameObject letter = LetterGameObjects[j];
                letter.AnimateScale(SF3DTextAnimateDirectionType.AnimateInOvershoot, animatorSet, i * perDelay, duration);
                letter.AnimateRotate(SF3DTextAnimateDirectionType.AnimateIn, SF3DTextAnimateRotationType.Random, animatorSet, i * perDelay, duration);
            }
            TextAnimationWillFinishAfterDelay(duration + LetterGameObjects.Count * perDelay);
        }
        else if (animationType == SF3DTextAnimationType.ScaleRandomRotateOut)
        {
            float perDelay = 0.03f * duration;
            for (int i = 0, j = startingPoint; reverseLetterAnimationOrder ? j >= 0 : j < LetterGameObjects.Count; i++, j += order)
            {
                SF3DTextLetterGameObject letter = LetterGameObjects[j];
                letter.AnimateScale(SF3DTextAnimateDirectionType.AnimateOut, animatorSet, i * perDelay, duration);
                letter.AnimateRotate(SF3DTextAnimateDirectionType.AnimateOut, SF3DTextAnimateRotationType.Random, animatorSet, i * perDelay, duration);
            }
            TextAnimationWillFinishAfterDelay(duration + LetterGameObjects.Count * perDelay);
        }
        else if (animationType == SF3DTextAnimationType.ScaleVerticalFlipIn)
        {
            float perDelay = 0.03f * duration;
            for (int i = 0, j = startingPoint; reverseLetterAnimationOrder ? j >= 0 : j < LetterGameObjects.Count; i++, j += order)
            {
                SF3DTextLetterGameObject letter = LetterGameObjects[j];
                // The scale-in lasts a quarter of the duration while the flip lasts the full
                // duration, so the letter reaches full size early in its rotation.
                letter.AnimateScale(SF3DTextAnimateDirectionType.AnimateIn, animatorSet, i * perDelay, duration / 4f);
                letter.AnimateRotate(SF3DTextAnimateDirectionType.AnimateIn, SF3DTextAnimateRotationType.VerticalFlipIn, animatorSet, i * perDelay, duration);
            }
            TextAnimationWillFinishAfterDelay(duration + LetterGameObjects.Count * perDelay);
        }
        else if (animationType == SF3DTextAnimationType.ScaleVerticalFlipOut)
        {
            // The scale-out starts three quarters of the way into each letter's flip and lasts the
            // remaining quarter. Example: duration 1 means letter i shrinks from i × 0.02 + 0.75
            // until i × 0.02 + 1.
            float perDelay = 0.02f * duration;
            for (int i = 0, j = startingPoint; reverseLetterAnimationOrder ? j >= 0 : j < LetterGameObjects.Count; i++, j += order)
            {
                SF3DTextLetterGameObject letter = LetterGameObjects[j];

                letter.AnimateScale(SF3DTextAnimateDirectionType.AnimateOut, animatorSet, i * perDelay + duration * 0.75f, duration * 0.25f);
                letter.AnimateRotate(SF3DTextAnimateDirectionType.AnimateOut, SF3DTextAnimateRotationType.VerticalFlipOut, animatorSet, i * perDelay, duration);
            }
            TextAnimationWillFinishAfterDelay(duration + LetterGameObjects.Count * perDelay);
        }
        else if (animationType == SF3DTextAnimationType.ScaleHorizontalFlipIn)
        {
            float perDelay = 0.03f * duration;
            for (int i = 0, j = startingPoint; reverseLetterAnimationOrder ? j >= 0 : j < LetterGameObjects.Count; i++, j += order)
            {
                SF3DTextLetterGameObject letter = LetterGameObjects[j];
                letter.AnimateScale(SF3DTextAnimateDirectionType.AnimateIn, animatorSet, i * perDelay, duration / 4f);
                letter.AnimateRotate(SF3DTextAnimateDirectionType.AnimateIn, SF3DTextAnimateRotationType.HorizontalFlipIn, animatorSet, i * perDelay, duration);
            }
            TextAnimationWillFinishAfterDelay(duration + LetterGameObjects.Count * perDelay);
        }
        else if (animationType == SF3DTextAnimationType.ScaleHorizontalFlipOut)
        {
            float perDelay = 0.03f * duration;

            for (int i = 0, j = startingPoint; reverseLetterAnimationOrder ? j >= 0 : j < LetterGameObjects.Count; i++, j += order)
            {
                SF3DTextLetterGameObject letter = LetterGameObjects[j];
                letter.AnimateScale(SF3DTextAnimateDirectionType.AnimateOut, animatorSet, i * perDelay + duration * 0.75f, duration * 0.25f);
                letter.AnimateRotate(SF3DTextAnimateDirectionType.AnimateOut, SF3DTextAnimateRotationType.HorizontalFlipIn, animatorSet, i * perDelay, duration);
            }
            TextAnimationWillFinishAfterDelay(duration + LetterGameObjects.Count * perDelay);
        }
        else if (animationType == SF3DTextAnimationType.TiltLettersLeftToRight || animationType == SF3DTextAnimationType.TiltLettersRightToLeft)
        {
            // Shortens each letter's tween so the last letter ends at the requested total.
            // Example: duration 1 with Text.Length 5 gives perDelay = min(0.12, 0.2) = 0.12 and a
            // per-letter time of 1 - 4 × 0.12 = 0.52, split into two yoyo halves of 0.26. The last
            // letter starts at 0.48 and ends at 1.0. Text.Length counts every character of Text,
            // including spaces and newlines.
            float perDelay = Mathf.Min(0.12f * duration, duration / Text.Length);
            duration = duration - ((Text.Length - 1) * perDelay);

            bool ascendingOrder = (animationType == SF3DTextAnimationType.TiltLettersLeftToRight);

            for (int i = 0; i < LetterGameObjects.Count; i++)
            {
                SF3DTextLetterGameObject letter = LetterGameObjects[i];
                float delay = ascendingOrder ? (i * perDelay) : ((Text.Length - 1 - i) * perDelay);

                // Yoyo with two loops tilts the letter 20 degrees about y and back. Every letter's
                // tween calls TextAnimationFinished, but the finish callback is cleared after its
                // first call.
                HOTween.To(letter.transform, duration / 2, new TweenParms()
                    .Prop("localRotation", Quaternion.Euler(0, 20, 0))
                    .Ease(EaseType.EaseInSine)
                    .Delay(delay)
                    .OnComplete(TextAnimationFinished)
                    .Loops(2, Holoville.HOTween.LoopType.Yoyo)
                    .UpdateType(updateType)
                    );
            }
        }
        else if (animationType == SF3DTextAnimationType.RandomSlideInFromRight
            || animationType == SF3DTextAnimationType.RandomSlideInFromLeft
            || animationType == SF3DTextAnimationType.RandomSlideOutToLeft
            || animationType == SF3DTextAnimationType.RandomSlideOutToRight)
        {

            bool animatingIn = (animationType == SF3DTextAnimationType.RandomSlideInFromRight || animationType == SF3DTextAnimationType.RandomSlideInFromLeft);

            bool leftOffsetType = (animationType == SF3DTextAnimationType.RandomSlideInFromLeft
                || animationType == SF3DTextAnimationType.RandomSlideOutToLeft);

            // All letters share one off-screen point: 7 units past the first letter (for left
            // slides) or past the last letter (for right slides), raised by half of
            // animationTweakValue.y and pushed 2 units along z. Each letter then adds its own
            // random y and z jitter.
            Vector3 initialOffsetPosition;
            float xOffset = 7;
            if (leftOffsetType)
            {
                initialOffsetPosition = LetterGameObjects[0].InitialLocalPosition + new Vector3(-xOffset, animationTweakValue.y * 0.5f, 2);
            }
            else
            {
                initialOffsetPosition = LetterGameObjects[LetterGameObjects.Count - 1].InitialLocalPosition + new Vector3(xOffset, animationTweakValue.y * 0.5f, 2);
            }

            foreach (SF3DTextLetterGameObject letter in LetterGameObjects)
            {
                Vector3 tempPosition = initialOffsetPosition + new Vector3(0, SFMath.RandomWithinRange(.5f, .5f), SFMath.RandomWithinRange(0, 1));

                Vector3 tempScale = Vector3.one * 0.01f;
                Quaternion tempRotation = Quaternion.Euler(SFMath.RandomWithinRange(-170f, 170f), SFMath.RandomWithinRange(-170f, 170f), SFMath.RandomWithinRange(-170f, 170f));

                // Sliding out first snaps the letter to its stored layout, then tweens it linearly
                // to the tiny, randomly rotated scatter point. Sliding in does the reverse with an
                // ease-out. All letters start together because the delay is zero.
                if (!animatingIn)
                {
                    letter.transform.localPosition = letter.InitialLocalPosition;
                    letter.transform.localScale = Vector3.one;
                    letter.transform.localRotation = letter.InitialLocalRotation;

                    HOTween.To(letter.transform, duration, new TweenParms()
                        .Prop("localScale", tempScale)
                        .Prop("localRotation", tempRotation)
                        .Prop("localPosition", tempPosition)
                        .Ease(EaseType.Linear)
                        .Delay(0)
                        .OnComplete(TextAnimationFinished)
                        .UpdateType(updateType)
                        );
                }
                else
                {
                    letter.transform.localPosition = tempPosition;
                    letter.transform.localScale = tempScale;
                    letter.transform.localRotation = tempRotation;

                    HOTween.To(letter.transform, duration, new TweenParms()
                        .Prop("localScale", Vector3.one)
                        .Prop("localRotation", letter.InitialLocalRotation)
                        .Prop("localPosition", letter.InitialLocalPosition)
                        .Ease(EaseType.EaseOutSine)
                        .Delay(0)
                        .OnComplete(TextAnimationFinished)
                        .UpdateType(updateType)
                    );
                }
            }
        }
    }

    /// <summary>
    /// Coroutines cannot run on an inactive object. In that case the active type is cleared at
    /// once, and no finish callback or highlight restart happens.
    /// </summary>
    void TextAnimationWillFinishAfterDelay (float delay)
    {
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(_TextAnimationWillFinishAfterDelay (delay));
        }
        else
        {
            ActiveAnimatedAnimationType = SF3DTextAnimationType.None;
        }
    }

    /// <summary>
    /// The pause state is read once at the start. A paused game waits in real seconds, otherwise
    /// the wait goes through SFTimeController. Afterwards the active type is cleared before the
    /// shared finish handler runs.
    /// </summary>
    IEnumerator _TextAnimationWillFinishAfterDelay (float delay)
    {
        if (SFTimeController.SharedInstance.Paused)
        {
            yield return WaitForRealSeconds (delay);
        }
        else
        {
            yield return SFTimeController.WaitForSeconds (delay, true);
        }
        
        ActiveAnimatedAnimationType = SF3DTextAnimationType.None;
        TextAnimationFinished(null);
    }

    /// <summary>
    /// Only the three scale-out types count, so tilt and slide animations never report as animating
    /// out.
    /// </summary>
    public override bool IsAnimatingOut()
    {
        return this.ActiveAnimatedAnimationType == SF3DTextAnimationType.ScaleRandomRotateOut || 
            this.ActiveAnimatedAnimationType == SF3DTextAnimationType.ScaleHorizontalFlipOut
            || this.ActiveAnimatedAnimationType == SF3DTextAnimationType.ScaleVerticalFlipOut;
    }

    /// <summary>
    /// Only the three scale-in types count, so slide-in animations report false.
    /// </summary>
    public bool IsAnimatingIn()
    {
        return this.ActiveAnimatedAnimationType == SF3DTextAnimationType.ScaleRandomRotateIn ||
            this.ActiveAnimatedAnimationType == SF3DTextAnimationType.ScaleHorizontalFlipIn
            || this.ActiveAnimatedAnimationType == SF3DTextAnimationType.ScaleVerticalFlipIn;
    }

    /// <summary>
    /// Invoked both by tween completion (with a TweenEvent) and by the delay coroutine (with null).
    /// The callback runs at most once per Animate call. A highlight stopped by Animate is restarted
    /// with the default timings, not the values it had before.
    /// </summary>
    void TextAnimationFinished(TweenEvent animationTweener)
    {
        if (animationDidFinishMethod != null)
        {
            animationDidFinishMethod(this);
            animationDidFinishMethod = null;
        }

        if (wasHighlightingTextPriorToAnimate && gameObject.activeInHierarchy)
        {
            AddHighlightAnimation(1.5f, 1.5f, 0.05f, 0.6f, 0.5f);
        }
    }

    /// <summary>
    /// Restores each stored initial transform, skipping letters that have been destroyed.
    /// </summary>
    public void SetAllLettersToStartingTransform()
    {
        foreach (SF3DTextLetterGameObject letter in LetterGameObjects)
        {
            if (letter != null)
            {
                letter.ResetTransformToInitialValues();
            }
        }
    }

    /// <summary>
    /// Starts or restarts the repeating highlight. With Time.timeScale at 0 it only logs and stores
    /// nothing. Otherwise the per-letter settings and delays are saved so OnEnable can restart the
    /// loop. The tween id is assigned once per instance, and any previous loop is stopped before
    /// the new one starts.
    /// </summary>
    public SF3DTextGameObject AddHighlightAnimation (float initialDelay = 1.5f, float repeatDelay = 1.5f, float perLetterDelay = 0.05f, float letterEffectDuration = 0.6f, float zOffset = 0.5f)
    {
        if (Time.timeScale == 0) {
            Debug.LogWarning ("Haven't implemented support for add highlight during gameplay pause yet");
            return this;
        }
        highlightAnimationPerLetterDelay = perLetterDelay;
        highlightAnimationLetterEffectDuration = letterEffectDuration;
        highlightAnimationZOffset = zOffset;

        if (highlightHOTweenId == 0)
        {
            _highlightAnimationsCount++;
            highlightHOTweenId = SBTypes.HOTweenCompleteHighlightTextAnimationBase + _highlightAnimationsCount;
        }

        highlightInitialDelay = initialDelay;
        highlightRepeatDelay = repeatDelay;

        if (highlightEffectCoroutine != null)
        {
            StopCoroutine(highlightEffectCoroutine);
        }

        highlightEffectCoroutine = StartCoroutine(co_AddHighlightAnimation(initialDelay, repeatDelay));

        return this;
    }

    public bool HighlightAnimationIsActive()
    {
        return highlightEffectCoroutine != null;
    }

    /// <summary>
    /// Immediate stop ends the loop, jumps every highlight tween to its end and, if any were still
    /// running, snaps letters back to their starting transforms. Gentle stop lets running tweens
    /// finish three times faster and only clears the handle, so the loop exits at its next check.
    /// Both paths clear the resume flag used by TextAnimationFinished.
    /// </summary>
    public void StopHighlightAnimation(bool immediately)
    {
        wasHighlightingTextPriorToAnimate = false;

        if (highlightEffectCoroutine != null)
        {
            if (immediately)
            {
                StopCoroutine(highlightEffectCoroutine);
                int numObjects = DOTween.Complete(highlightHOTweenId);
                if (numObjects > 0)
                {
                    SetAllLettersToStartingTransform();
                }
                highlightEffectCoroutine = null;
            }
            else {
                List<Tween> objectsForID = DOTween.TweensById(highlightHOTweenId, true);
                if (objectsForID != null)
                {
                    for (int i = 0; i < objectsForID.Count; i++)
                    {
                        objectsForID[i].timeScale = 3f;
                    }
                }
                highlightEffectCoroutine = null;
            }
        }

    }

    /// <summary>
    /// Waits initialDelay in real time, then sweeps across the letters one per perLetterDelay, and
    /// waits repeatDelay between sweeps. The per-letter wait is created once and reused. The handle
    /// is checked before each letter, so a gentle stop skips the rest of the sweep and ends the
    /// loop after one more repeat wait.
    /// </summary>
    IEnumerator co_AddHighlightAnimation(float initialDelay, float repeatDelay)
    {
        yield return WaitForRealSeconds(initialDelay);

        float perLetterDelay = highlightAnimationPerLetterDelay;

        YieldInstruction perLetterHalfDurationYield = SFTimeController.WaitForSeconds(perLetterDelay, true);

        while (highlightEffectCoroutine != null) //Continues until stopped
        {
            for (int i = 0; i < LetterGameObjects.Count; i++)
            {
                SF3DTextLetterGameObject letter = LetterGameObjects[i];

                //Hack fix for Android crash with more than one highlight animation
                if (highlightEffectCoroutine != null)
                {
                    if (letter != null)
                    {
                        AnimateIndividualLetterHighlight(letter, highlightAnimationLetterEffectDuration, new Vector3(0, 0, -highlightAnimationZOffset));
                    }
                
                    if (SFTimeController.SharedInstance.Paused)
                    {
                        yield return WaitForRealSeconds(perLetterDelay);
                    }
                    else
                    {
                        yield return perLetterHalfDurationYield;
                    }
                }
            }
            yield return WaitForRealSeconds(repeatDelay);
        }
    }

    /// <summary>
    /// Each highlight lasts duration. In the first half the letter moves by localVector and grows
    /// to 1.1, and in the second half it returns. Over three equal thirds it turns to -10, then
    /// +10, then 0 degrees about y. Example: duration 0.6 gives 0.3 s halves and 0.2 s thirds
    /// starting at 0, 0.2 and 0.4. All tweens ignore time scale and carry the highlight id.
    /// </summary>
    void AnimateIndividualLetterHighlight (SF3DTextLetterGameObject letter, float duration, Vector3 localVector)
    {
        Vector3 initialLocalPosition = letter.InitialLocalPosition;
        Vector3 finalLocalPosition = initialLocalPosition + localVector;

        DOTween.To(() => letter.transform.localPosition, x => letter.transform.localPosition = x, finalLocalPosition, duration / 2).SetAutoKill(true).SetUpdate(true).SetEase(Ease.InOutSine).SetId(highlightHOTweenId).SetDelay(0);
        DOTween.To(() => letter.transform.localScale, x => letter.transform.localScale = x, Vector3.one * 1.1f, duration / 2).SetAutoKill(true).SetUpdate(true).SetEase(Ease.InOutSine).SetId(highlightHOTweenId).SetDelay(0);

        DOTween.To(() => letter.transform.localPosition, x => letter.transform.localPosition = x, initialLocalPosition, duration / 2).SetAutoKill(true).SetUpdate(true).SetEase(Ease.InOutSine).SetId(highlightHOTweenId).SetDelay(duration / 2);
        DOTween.To(() => letter.transform.localScale, x => letter.transform.localScale = x, Vector3.one, duration / 2).SetAutoKill(true).SetUpdate(true).SetEase(Ease.InOutSine).SetId(highlightHOTweenId).SetDelay(duration / 2);

        // Rotation is tweened as a four-component vector through SFMath converters. The three
        // rotation tweens are written in start-time order 0, 0.667 and 0.333 of the duration, not
        // in the order they play.
        DOTween.To(() => SFMath.Vector4FromQuaternion(letter.transform.localRotation), x => letter.transform.localRotation = SFMath.QuaternionFromVector4(x), SFMath.Vector4FromQuaternion(letter.InitialLocalRotation * Quaternion.Euler(0, -10, 0)), duration / 3).SetAutoKill(true).SetUpdate(true).SetEase(Ease.InOutSine).SetId(highlightHOTweenId).SetDelay(0f);
        DOTween.To(() => SFMath.Vector4FromQuaternion(letter.transform.localRotation), x => letter.transform.localRotation = SFMath.QuaternionFromVector4(x), SFMath.Vector4FromQuaternion(letter.InitialLocalRotation * Quaternion.Euler(0, 0, 0)), duration / 3).SetAutoKill(true).SetUpdate(true).SetEase(Ease.InOutSine).SetId(highlightHOTweenId).SetDelay(duration * 0.667f);
        DOTween.To(() => SFMath.Vector4FromQuaternion(letter.transform.localRotation), x => letter.transform.localRotation = SFMath.QuaternionFromVector4(x), SFMath.Vector4FromQuaternion(letter.InitialLocalRotation * Quaternion.Euler(0, 10, 0)), duration / 3).SetAutoKill(true).SetUpdate(true).SetEase(Ease.InOutSine).SetId(highlightHOTweenId).SetDelay(duration * 0.333f);
    }

    /// <summary>
    /// A still-set handle means the highlight was running when the object was disabled. It is
    /// restarted with the saved delays and the default per-letter values.
    /// </summary>
    void OnEnable ()
    {
        if (highlightEffectCoroutine != null)
        {
            AddHighlightAnimation(highlightInitialDelay, highlightRepeatDelay, 0.05f, 0.6f, 0.5f);
        }
    }

    /// <summary>
    /// Concavity counts as applied when either the angle span or the offsets are non-zero.
    /// </summary>
    bool HasConcavity()
    {
        return concavityAngleSpan != 0 || concavityDiameter != Vector2.zero;
    }

    /// <summary>
    /// Applies the default curve: -35 degrees, no downward offset and -8 outward.
    /// </summary>
    public SF3DTextGameObject ApplyConcavity ()
    {
        return ApplyConcavity(-35f, 0, -8);
    }

    /// <summary>
    /// Bends the letters around an arc. Each letter's angle comes from its local x, and it is moved
    /// along its own axes and turned to face the arc. Example: span -35, 5 letters, a letter at x 2
    /// and outward offset -8 give an angle of 0.2443 + π/2 ≈ 1.815 rad, a z move of about -7.76 and
    /// a y rotation of about -14 degrees. A letter at x 0 moves -8 along z with no turn.
    /// </summary>
    public SF3DTextGameObject ApplyConcavity (float concavity, float concavityDownwardOffset = 0, float concavityOutwardOffset = -8)
    {
        // The arguments are stored first so CreateNewShadowBackgroundTextGameObject can apply the
        // same curve.
        concavityAngleSpan = concavity;
        concavityDiameter = new Vector2(concavityDownwardOffset, concavityOutwardOffset);

        // Letters are reset first so repeated calls do not stack curves and Translate starts from
        // the unrotated layout.
        SetAllLettersToStartingTransform ();

        int textLength = LetterGameObjects.Count;

        for (int i = 0; i < textLength; i++)
        {            
            float angleOfObject = -1f * (LetterGameObjects[i].transform.localPosition.x * ((concavity * Mathf.Deg2Rad) / ((float)textLength))) + (Mathf.PI / 2);
            float sinAngle = Mathf.Sin(angleOfObject);
            float cosAngle = Mathf.Cos(angleOfObject);

            Vector3 translateVector = new Vector3(cosAngle * concavityDownwardOffset, 0, sinAngle * concavityOutwardOffset);
            LetterGameObjects[i].transform.Translate(translateVector);

            LetterGameObjects[i].transform.localRotation = Quaternion.Euler(0, -angleOfObject * Mathf.Rad2Deg + 90, 0);
        }

        //Find deepest text letter
        float deepestZ = 0;
        foreach (SF3DTextLetterGameObject letter in LetterGameObjects)
        {
            if (Mathf.Abs(letter.transform.localPosition.z) > Mathf.Abs(deepestZ))
            {
                deepestZ = letter.transform.localPosition.z;
            }
        }
        foreach (SF3DTextLetterGameObject letter in LetterGameObjects)
        {
            letter.transform.localPosition = letter.transform.localPosition + new Vector3(0, 0, -deepestZ);
            letter.ResetInitialPositionRotation();
        }

        return this;
    }


    /// <summary>
    /// Adds a BoxCollider from the recorded bounds and registers a tap responder on the parent's
    /// layer. Half the scaled height is added to width, height and depth, and the depth is doubled
    /// as well. Example: bounds (4, 1, 0.2) with scalar 1 give a collider of (4.5, 1.5, 0.9). Left
    /// and right anchors shift the centre by half the width. Other anchors keep a fresh collider's
    /// zero centre.
    /// </summary>
    public void AddSelectableAreaWithCallback (DidSelectUIText callBackMethod, float tapBoundsSizeScalar = 1)
    {
        if (textBounds != SFCuboidSides.zero)
        {
            BoxCollider collider = gameObject.AddComponent<BoxCollider>();
           
            Vector3 textSizeVector = textBounds.Size() * tapBoundsSizeScalar;
            float additionalZSize = textSizeVector.y * 0.5f;
            textSizeVector.x = textSizeVector.x + additionalZSize;
            textSizeVector.y = textSizeVector.y + additionalZSize;
            textSizeVector.z = textSizeVector.z + textSizeVector.z + additionalZSize;

            collider.size = textSizeVector;
            
            if (textAnchor == TextAnchor.MiddleLeft)
            {
                collider.center = new Vector3(textSizeVector.x / 2f, 0, 0);
            }
            else if (textAnchor == TextAnchor.MiddleRight)
            {
                collider.center = new Vector3(-textSizeVector.x / 2f, 0, 0);
            }

            DidSelectTextResponder = callBackMethod;

            SFInputController.SharedInstance.AddInputResponder(this, new DidSelectInputResponder(DidTapCollider), (SBUnityLayers)MainTextParentGameObject.layer);
        }
        else
        {
            SFDebug.LogWarning("Can't add collider, bounds size is zero");
        }
    }

    /// <summary>
    /// Selectable means a BoxCollider exists on this object, whether or not it is enabled.
    /// </summary>
    public bool IsSelectable()
    {
        return gameObject.GetComponent<BoxCollider>() != null;
    }

    /// <summary>
    /// Bounds size multiplied by TextScale.
    /// </summary>
    public Vector3 Size()
    {
         
        return textBounds.Size() * TextScale;
    }

    /// <summary>
    /// Pads the text size, 10% wider and 70% taller.
    /// </summary>
    public override Vector3 MenuFocusSize()
    {
        Vector3 returnVector = Size ();
        returnVector.x = returnVector.x * 1.1f;
        returnVector.y = returnVector.y * 1.7f;
        return returnVector;
    }

    /// <summary>
    /// Forwards the tap to the callback given to AddSelectableAreaWithCallback, if one was set.
    /// </summary>
    void DidTapCollider(SF3DUIInputResponder inputResponder)
    {
        SFDebug.Assert(inputResponder == this, "why is this and inputResponder different!?");
        if (DidSelectTextResponder != null)
        {
            DidSelectTextResponder(this);
        }
    }

    /// <summary>
    /// Toggles the collider and blends scale and colours between normal and disabled. The starting
    /// colours are captured before any grey is applied, so re-enabling returns to them. A duration
    /// of 0 or less jumps straight to the end state. Otherwise an eased value from 0 to 1 (or 1 to
    /// 0), delayed by 0.05 s, is added to animatorSet, which Update advances.
    /// </summary>
    public void SetDisabledState (bool setToDisabled, float duration)
    {
        if (startingMainColor == Color.clear)
        {
            startingMainColor = MaterialMainColor();
        }
        if (startingReflectColor == Color.clear)
        {
            startingReflectColor = MaterialReflectionColor();
        }

        Collider colliderExists = GetComponent<Collider>();

        if (colliderExists != null)
        {
            colliderExists.enabled = !setToDisabled;
        }
        else
        {
            Debug.LogWarning("No collider found in setDisabledState", transform.gameObject);
        }

        if (duration <= 0)
        {
            if (setToDisabled)
            {
                SetDisableVisualStatePercentage(1.0f);
            }
            else
            {
                SetDisableVisualStatePercentage(0.0f);
            }
        }
        else
        {
            if (animatorSet == null)
            {
                animatorSet = new SFAnimatedValueSet();
            }
            if (setToDisabled)
            {
                animatorSet.AddAnimatedValue(new SFAnimatedValueDelegated(0, 1, duration, SBEaseType.EaseOutCubic, SetDisableVisualStatePercentage).AddDelay(0.05f));
            }
            else
            {
                animatorSet.AddAnimatedValue(new SFAnimatedValueDelegated(1, 0, duration, SBEaseType.EaseOutCubic, SetDisableVisualStatePercentage).AddDelay(0.05f));
            }
        }
    }

    /// <summary>
    /// Percentage 0 is normal and 1 is fully disabled. Example: 0.5 scales the object to 0.9 and
    /// mixes the colours halfway toward grey and black. The colours go through SetMaterialColors,
    /// so every letter receives the same copied material.
    /// </summary>
    void SetDisableVisualStatePercentage(float percentage)
    {
        transform.localScale = Vector3.Lerp(Vector3.one, Vector3.one * 0.8f, percentage);
        SetMaterialColors(Color.Lerp(startingMainColor, SFColorUtilities.GreyWithAlpha(96, 1f), percentage), Color.Lerp(startingReflectColor, Color.black, percentage));
    }

    /// <summary>
    /// A disabled collider means disabled. With no collider, the method warns and reports not
    /// disabled.
    /// </summary>
    public bool IsInDisabledState()
    {
        Collider collider = GetComponent<Collider>();

        if (collider != null)
        {
            return !collider.enabled;
        }
        else
        {
            Debug.LogWarning("No collider found in IsInDisabledState", transform.gameObject);
        }
        return false;
    }

    /// <summary>
    /// Builds a second label from the same text, alignment, scale, spacing and layer, and gives it
    /// the same curve. It is placed under this object, then moved 0.27 along its own z, and its
    /// main colour is blended 60% toward black. Its letters are enlarged to 1.1 and re-stored as
    /// initial values. Finally it is attached to this object's parent so it sits as a sibling at
    /// the position already set.
    /// </summary>
    public SF3DTextGameObject CreateNewShadowBackgroundTextGameObject()
    {
        SF3DTextGameObject newShadowTextGameObject = SF3DTextController.SharedInstance.New3DTextWithString(Text,
                                                                                                    SBUITextType.Normal,
                                                                                                    TextAlignment,
                                                                                                    TextScale,
                                                                                                    TextCharacterSpacing,
                                                                                                    gameObject.layer,
                                                                                                    1f,
                                                                                                    false);

        if (HasConcavity())
        {
            newShadowTextGameObject.ApplyConcavity(concavityAngleSpan, concavityDiameter.x, concavityDiameter.y);
        }
        
        SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(newShadowTextGameObject.gameObject, gameObject);
        newShadowTextGameObject.transform.Translate(0, 0, 0.27f, Space.Self);
         
        newShadowTextGameObject.SetMaterialColors(Color.Lerp(MaterialMainColor(), Color.black, 0.6f), MaterialReflectionColor());

        for (int i = 0; i < newShadowTextGameObject.LetterGameObjects.Count; i++)
        {
            newShadowTextGameObject.LetterGameObjects[i].transform.localScale = Vector3.one * 1.1f;

            newShadowTextGameObject.LetterGameObjects[i].ResetInitialPositionRotation();
        }

        newShadowTextGameObject.transform.parent = transform.parent;

        return newShadowTextGameObject;
    }

    /// <summary>
    /// Hands this label's letter objects back to the shared controller when the label is destroyed.
    /// </summary>
    void OnDestroy()
    {
        SF3DTextController.SharedInstance.RecycleLetterGameObjectsFromTextGameObject(this);
    }

    public override float ButtonTapResponseDuration ()
    {
        return 0.065f;
    }

    /// <summary>
    /// Null until SetLetterGameObjects has created the parent object.
    /// </summary>
    public override Transform TransformForButtonTapResponse ()
    {
        if (MainTextParentGameObject != null)
        {
            return MainTextParentGameObject.transform;
        }
        return null;
    }

    public List<SF3DTextLetterGameObject> SelectedHighlightLetters{ get; private set; }

    public Vector3 selectedHighlightTextScale{ get; set; }

    /// <summary>
    /// The first call with a value above 0 builds a highlight copy for each existing letter. Each
    /// copy is a cached letter with the same character, attached to that letter and given the
    /// highlight material and layer. Copies are shown only above 0.5. Example: 0.3 builds them
    /// hidden, and 0.6 shows them. A zero highlight scale is replaced by the default (1.1, 1.1, 2).
    /// </summary>
    public override void SetSelectedHighlightPercentage(float selectedHighlightPercentage)
    {
        base.SetSelectedHighlightPercentage(selectedHighlightPercentage);

        if (selectedHighlightTextScale == Vector3.zero)
        {
            selectedHighlightTextScale = new Vector3(1.1f, 1.1f, 2f);
        }

        if (selectedHighlightPercentage > 0 && SelectedHighlightLetters == null)
        {
           
            SelectedHighlightLetters = new List<SF3DTextLetterGameObject>();
            for (int i = 0; i < LetterGameObjects.Count; i++)
            {
                // Missing letters are skipped, so indexes in SelectedHighlightLetters can fall
                // behind LetterGameObjects when some letters are null.
                if (LetterGameObjects[i] != null)
                {
                    SF3DTextLetterGameObject letter = SF3DTextController.SharedInstance.CachedLetterGameObject(LetterGameObjects[i].LetterCharacter);
                    SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(letter.transform, LetterGameObjects[i].transform);
          
                    letter.transform.localScale = selectedHighlightTextScale;
                    letter.GetComponent<MeshRenderer>().material = SBObjectCache.SharedInstance.UIMaterialForTextHighlightSelected();

                    letter.gameObject.layer = (int)SBUnityLayers.UITextHighlight;
                    SelectedHighlightLetters.Add(letter);
                }
            }
        }

        if (SelectedHighlightLetters != null)
        {
            for (int i = 0; i < SelectedHighlightLetters.Count; i++)
            {
                SelectedHighlightLetters[i].gameObject.SetActive(selectedHighlightPercentage > 0.5f);
            }
        }
    }

    /// <summary>
    /// Sets the _ReflectColor of one highlight copy. Nothing happens if the copies are not built,
    /// the index is too large or that copy is missing.
    /// </summary>
    public void SetHighlightLetterAtIndexToColor(int index, Color c)
    {
        if (SelectedHighlightLetters != null && index < SelectedHighlightLetters.Count && SelectedHighlightLetters[index] != null)
        {
            SelectedHighlightLetters[index].meshRenderer.material.SetColor("_ReflectColor", c);
        }
    }

    /// <summary>
    /// Moves only the letter objects to layer 0. The main parent and the line objects keep their
    /// layers.
    /// </summary>
    public void RemoveUICamLayerValue()
    {
        foreach (SF3DTextLetterGameObject letter in LetterGameObjects)
        {
            letter.gameObject.layer = 0;
        }
    }

    /// <summary>
    /// Reapplies the current colours through SetMaterialColors, which copies the material once if
    /// the label does not own one yet. A colour that reads as Color.clear is left as it is.
    /// </summary>
    [ContextMenu ("Clone and Separate Material")]
    public void CloneAndSeparateMaterial()
    {
         SetMaterialColors(MaterialMainColor(), this.MaterialReflectionColor());
    }

    /// <summary>
    /// Gives every letter the first letter's material, undoing per-letter colouring.
    /// </summary>
    [ContextMenu ("Apply First Material To All")]
    void ApplyFirstMaterialToAll()
    {
        Material mat = LetterGameObjects [0].GetComponent<Renderer> ().material;
        for (int i = 0; i < LetterGameObjects.Count; ++i)
        {
            LetterGameObjects[i].GetComponent<Renderer>().material = mat;
        }
    }

    /// <summary>
    /// Deactivates the object passed in, not this one, and ignores null.
    /// </summary>
    public void SetTextGameObjectActiveToFalse (SF3DTextGameObject textObject)
    {
        if (textObject != null)
        {
            textObject.gameObject.SetActive (false);
        }
    }
}
