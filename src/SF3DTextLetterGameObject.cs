using UnityEngine;

#pragma warning disable 0168
#pragma warning disable 0219

/// <summary>
/// Representation of a single character of a SF3DText Prefab.
/// </summary>
public class SF3DTextLetterGameObject : MonoBehaviour
{
    public char LetterCharacter { get; set; }
    public Vector3 InitialLocalPosition { get; private set; }
    public Quaternion InitialLocalRotation { get; private set; }
    public Vector3 InitialLocalScale { get; private set; }

    private Vector3 startScale;
    private Vector3 endScale;

    private Quaternion startRotation;
    private Quaternion endRotation;

    private Vector3 startLocalPosition;
    private Vector3 endLocalPosition;

    private Vector3 creationLocalPosition;
    private Quaternion creationLocalRotation;
    private Vector3 creationLocalScale;
    private float extrusion = 1;

    private MeshRenderer _meshRenderer;
    public MeshRenderer meshRenderer
    {
        get
        {
            // used cached component instead of GetComponent lookup
            if (_meshRenderer == null)
            {
                _meshRenderer = GetComponent<MeshRenderer>();
            }
            return _meshRenderer;
        }
    }

    public void ResetForCacheRecycle() {
        startScale = Vector3.zero;
        endScale = Vector3.zero;

        startRotation = Quaternion.identity;
        endRotation = Quaternion.identity;

        startLocalPosition = Vector3.zero;
        endLocalPosition = Vector3.zero;

        InitialLocalPosition = Vector3.zero;
        InitialLocalRotation = Quaternion.identity;
        InitialLocalScale = Vector3.zero;

        extrusion = 1;

        creationLocalPosition = Vector3.zero;
        creationLocalRotation = Quaternion.identity;
        creationLocalScale = Vector3.zero;
    }

    /// <summary>
    /// Allows us to store starting position, rotation and scale values created in Inspector.
    /// </summary>
    public void StoreInitialAwakeValues() {
        creationLocalPosition = transform.localPosition;
        creationLocalRotation = transform.localRotation;
        creationLocalScale = transform.localScale;
        ResetInitialPositionRotation();
    }

    /// <summary>
    /// Saves the current transform local values to use as base for resetting.
    /// </summary>
    public void ResetInitialPositionRotation() {
        InitialLocalPosition = transform.localPosition;
        InitialLocalRotation = transform.localRotation;
        InitialLocalScale = transform.localScale;
    }

    /// <summary>
    /// Sets the transform to the last saved rotation and position.
    /// </summary>
    public void ResetTransformToInitialValues() {
        transform.localPosition = InitialLocalPosition;
        transform.localRotation = InitialLocalRotation;

        SetExtrusion(extrusion);
    }

    
    /// <summary>
    /// Resets the position to the initial creation values.
    /// </summary>
    public void ResetToCreationInitialPositionRotation() {
        transform.localPosition = creationLocalPosition;
        transform.localRotation = creationLocalRotation;
        transform.localScale = creationLocalScale;

        ResetInitialPositionRotation();
    }

    /// <summary>
    /// Sets the scale Z value to a new amount. When the text was created, if the extrusion specified in SF3DText was different than the specified scale on the LetterGameObject's
    /// this will overwrite it. Also, will work even if the letter was created at runtime OR if it's re-used from the pool.
    /// </summary>
    /// <param name="extrusionIn">Extrusion in.</param>
    public void SetExtrusion(float extrusionIn) {
        // This check is needed for recycled LetterGameObjects
        if (InitialLocalScale == Vector3.zero) {
            InitialLocalScale = Vector3.one;
        }

        Vector3 temp = InitialLocalScale;
        temp.z = extrusionIn;
        InitialLocalScale = temp;

        extrusion = extrusionIn;

        transform.localScale = InitialLocalScale;
    }

    /// <summary>
    /// Add a scale animation to the given animatorSet.
    /// </summary>
    /// <param name="animateDirectionType">Animate direction type.</param>
    /// <param name="animatorSet">Animator set.</param>
    /// <param name="delay">Delay.</param>
    /// <param name="duration">Duration.</param>
    public void AnimateScale(SF3DTextAnimateDirectionType animateDirectionType, SFAnimatedValueSet animatorSet, float delay, float duration) {
        if (this == null) {
            return;
        }

        Vector3 zeroScale = new Vector3(0.01f, 0.01f, 0.01f * extrusion);
        Vector3 initialScale = InitialLocalScale;

        startScale = (AnimateDirectionTypeIsIn(animateDirectionType)) ? zeroScale : initialScale;
        transform.localScale = startScale;
        endScale = (AnimateDirectionTypeIsIn(animateDirectionType)) ? initialScale : zeroScale;

        SFTimeType timeType = (SFTimeController.SharedInstance.Paused) ? SFTimeType.Real : SFTimeType.RealUnscaled;
        SFAnimatedValueDelegated animator = SFAnimatedValueDelegated.CachedAnimatedValueDelegated(0, 1, duration, EaseTypeForAnimateDirection(animateDirectionType), timeType, UpdateScaleAnimationTo);
        animator.Delay = delay;

        animatorSet.AddAnimatedValue(animator);
    }

    /// <summary>
    /// Adds a rotation animation to the given animatorSet.
    /// </summary>
    /// <param name="animateDirectionType">Animate direction type.</param>
    /// <param name="animateRotationType">Animate rotation type.</param>
    /// <param name="animatorSet">Animator set.</param>
    /// <param name="delay">Delay.</param>
    /// <param name="duration">Duration.</param>
    public void AnimateRotate(SF3DTextAnimateDirectionType animateDirectionType, SF3DTextAnimateRotationType animateRotationType, SFAnimatedValueSet animatorSet, float delay, float duration) {
        if (this == null) {
            return;
        }

        Quaternion randomRotation;
        if (animateRotationType == SF3DTextAnimateRotationType.Random) {
            randomRotation = Quaternion.Euler(SFMath.RandomWithinRange(30, 170), SFMath.RandomWithinRange(30, 170), SFMath.RandomWithinRange(30, 170));
        }else if (animateRotationType == SF3DTextAnimateRotationType.VerticalFlipIn) {
            randomRotation = Quaternion.Euler(90, 0, 0);
        } else if (animateRotationType == SF3DTextAnimateRotationType.HorizontalFlipIn) {
            randomRotation = Quaternion.Euler(0, 90, 0);
        } else if (animateRotationType == SF3DTextAnimateRotationType.VerticalFlipOut) {
            randomRotation = Quaternion.Euler(-90, 0, 0);
        } else if (animateRotationType == SF3DTextAnimateRotationType.HorizontalFlipOut) {
            randomRotation = Quaternion.Euler(0, -90, 0);
        }else {
            SFDebug.LogWarning("animateRotationType unknown " + animateRotationType);
            randomRotation = InitialLocalRotation;
        }

        Quaternion initialRotation = InitialLocalRotation;

        startRotation = (AnimateDirectionTypeIsIn(animateDirectionType)) ? randomRotation : initialRotation;
        endRotation = (AnimateDirectionTypeIsIn(animateDirectionType)) ? initialRotation : randomRotation;

        transform.localRotation = startRotation;

        SFTimeType timeType = (SFTimeController.SharedInstance.Paused) ? SFTimeType.Real : SFTimeType.RealUnscaled;
        SFAnimatedValueDelegated animator = SFAnimatedValueDelegated.CachedAnimatedValueDelegated(0, 1, duration, EaseTypeForAnimateDirection(animateDirectionType), timeType, UpdateRotationAnimationTo);
        animator.Delay = delay;

        animatorSet.AddAnimatedValue(animator);
    }

    /// <summary>
    /// Adds a position animation to the given animatorSet.
    /// </summary>
    /// <param name="animateDirectionType">Animate direction type.</param>
    /// <param name="animatorSet">Animator set.</param>
    /// <param name="delay">Delay.</param>
    /// <param name="duration">Duration.</param>
    public void AnimateTranslation(SF3DTextAnimateDirectionType animateDirectionType, SFAnimatedValueSet animatorSet, float delay, float duration) {
        if (this == null) {
            return;
        }

        Vector3 initialPosition = transform.localPosition;
        float randomizeLetterPositionMultiplier = 3;
        Vector3 minRandomPositionChange = new Vector3(-0.1f, -1, 1) * randomizeLetterPositionMultiplier;
        Vector3 maxRandomPositionChange = new Vector3(0.1f, 1, 2) * randomizeLetterPositionMultiplier;
        Vector3 randomPositionChange = transform.localPosition + new Vector3(SFMath.RandomWithinRange(minRandomPositionChange.x, maxRandomPositionChange.x), SFMath.RandomWithinRange(minRandomPositionChange.y, maxRandomPositionChange.y), SFMath.RandomWithinRange(minRandomPositionChange.z, maxRandomPositionChange.z));

        startLocalPosition = (AnimateDirectionTypeIsIn(animateDirectionType)) ? randomPositionChange : initialPosition;
        transform.localPosition = startLocalPosition;
        endLocalPosition = (AnimateDirectionTypeIsIn(animateDirectionType)) ? initialPosition : randomPositionChange;

        SFTimeType timeType = (SFTimeController.SharedInstance.Paused) ? SFTimeType.Real : SFTimeType.RealUnscaled;
        SFAnimatedValueDelegated animator = SFAnimatedValueDelegated.CachedAnimatedValueDelegated(0, 1, duration, EaseTypeForAnimateDirection(animateDirectionType), timeType, UpdateTranslationAnimationTo);
        animator.Delay = delay;

        animatorSet.AddAnimatedValue(animator);
    }
    
    bool AnimateDirectionTypeIsIn(SF3DTextAnimateDirectionType animateDirectionType) {
        return (animateDirectionType != SF3DTextAnimateDirectionType.AnimateOut);
    }

    SBEaseType EaseTypeForAnimateDirection(SF3DTextAnimateDirectionType animateDirectionType) {
        if (animateDirectionType == SF3DTextAnimateDirectionType.AnimateIn) {
            return SBEaseType.EaseOutSine;
        } else if (animateDirectionType == SF3DTextAnimateDirectionType.AnimateOut) {
            return SBEaseType.EaseInOutSine;
        } else if (animateDirectionType == SF3DTextAnimateDirectionType.AnimateInOvershoot) {
            return SBEaseType.EaseOutQuadOvershoot;
        } else {
            SFDebug.Assert(false, "unknown type");
        }

        return SBEaseType.Linear;
    }


    /// <summary>
    /// Updates to the scale animation to percentage.
    /// </summary>
    /// <param name="percentage">Percentage.</param>
    public void UpdateScaleAnimationTo(float percentage) {
        if (this == null) {
            return;
        }

        transform.localScale = SFMath.LerpUnbound(startScale, endScale, percentage);
                       
    }

    /// <summary>
    /// Updates to the rotation animation to percentage.
    /// </summary>
    /// <param name="percentage">Percentage.</param>
    public void UpdateRotationAnimationTo(float percentage) {
        if (this == null) {
            return;
        }

        transform.localRotation = Quaternion.Slerp(startRotation, endRotation, percentage);
    }

    /// <summary>
    /// Updates to the translation animation to percentage.
    /// </summary>
    /// <param name="percentage">Percentage.</param>
    public void UpdateTranslationAnimationTo(float percentage) {
        if (this == null) {
            return;
        }

        transform.localPosition = SFMath.LerpUnbound(startLocalPosition, endLocalPosition, percentage);
    }

    public SFPositionScale localPositionScale {
        get {
            return new SFPositionScale(transform.localPosition, transform.localScale);
        }
        set {
            transform.localPosition = value.Position;
            transform.localScale = value.Scale;
        }
    }

    /// <summary>
    /// Gets or sets the local rotation of the GameObject.
    /// </summary>
    /// <value>The local rotation as vector4.</value>
    public Vector4 localRotationAsVector4 {
        get {
            Quaternion initialQuat = transform.localRotation;
            return new Vector4(initialQuat.x, initialQuat.y, initialQuat.z, initialQuat.w);
        }
        set {
            transform.localRotation = new Quaternion(value.x, value.y, value.z, value.w);
        }
    }

    /// <summary>
    /// Returns the string character that is created by this GameObject.
    /// </summary>
    /// <returns>The string.</returns>
    public string CharacterString() {
        if (this == null) {
            return null;
        }

        return this.name;
    }

    [ContextMenu("Print Mesh Info")]
    void PrintMeshInfo() {
        Mesh currentMesh = GetComponent<MeshFilter>().mesh;
        SFDebug.Log("Extents are " + currentMesh.bounds.extents);
        SFDebug.Log("Center is " + currentMesh.bounds.center);
        Vector3 center = currentMesh.bounds.center;
        SFDebug.Log("center.x is " + center.x);
    }
}
