/*
 * Collects tween settings written in HOTween terms through chained setters, then converts the ease
 * and update type into DOTween values. Each setter stores one value and returns the same instance,
 * so calls can be chained in any order. Prop decides which kind of tween is described from the
 * property name: only "localRotation" with a Quaternion and "localPosition" with a Vector3 are
 * recognised. ResetVariables returns every field to its default so one instance can be filled
 * again. Unmapped ease or update types log an error and fall back to Linear or Normal.
 */
using DG.Tweening;
using Holoville.HOTween;
using UnityEngine;

public class HOtoDOTweenHolderParams
{
    public enum ConverterTweenType
    {
        None,
        LocalRotation,
        LocalPosition
    }
    
    public ConverterTweenType converterTweenType;
    public string variableName;
    public Quaternion rotationValue;
    public Vector3 vectorValue;
    public EaseType easeType;
    public float delay;
    public TweenCallback onComplete;
    public Holoville.HOTween.UpdateType updateType;
    public int intId;
    
    /// <summary>
    /// Clears every field, including the callback and id, so a refilled instance carries nothing
    /// over from its previous use; converterTweenType goes back to None.
    /// </summary>
    public void ResetVariables()
    {
        converterTweenType = ConverterTweenType.None;
        variableName = null;
        rotationValue = Quaternion.identity;
        vectorValue = Vector3.zero;
        easeType = 0;
        delay = 0;
        onComplete = null;
        updateType = 0;
        intId = 0;
    }
    
    /// <summary>
    /// The value and name are stored even when the name is not recognised; in that case an error is
    /// logged and converterTweenType keeps its previous value, which is None after a reset.
    /// </summary>
    public HOtoDOTweenHolderParams Prop(string varName, Quaternion rotation)
    {
        this.variableName = varName;
        this.rotationValue = rotation;
        
        if (varName == "localRotation")
            this.converterTweenType = ConverterTweenType.LocalRotation;
        else
            Debug.LogError("Unknown varName: " + varName);
        
        return this;
    }
    
    /// <summary>
    /// Same rule as the rotation overload, but only "localPosition" is accepted here, so passing
    /// "localRotation" with a Vector3 logs an error.
    /// </summary>
    public HOtoDOTweenHolderParams Prop(string varName, Vector3 vectorValueIn)
    {
        this.variableName = varName;
        this.vectorValue = vectorValueIn;
        
        if (varName == "localPosition")
            this.converterTweenType = ConverterTweenType.LocalPosition;
        else
            Debug.LogError("Unknown varName: " + varName);
        
        return this;
    }
    
    public HOtoDOTweenHolderParams Ease(EaseType easeTypeIn)
    {
        this.easeType = easeTypeIn;
        return this;
    }
    
    public HOtoDOTweenHolderParams Delay(float delayIn)
    {
        this.delay = delayIn;
        return this;
    }
    
    public HOtoDOTweenHolderParams OnComplete(TweenCallback onCompleteIn)
    {
        this.onComplete = onCompleteIn;
        return this;
    }
    
    public HOtoDOTweenHolderParams UpdateType(Holoville.HOTween.UpdateType updateTypeIn)
    {
        this.updateType = updateTypeIn;
        return this;
    }
    
    public HOtoDOTweenHolderParams IntId(int intIdIn)
    {
        this.intId = intIdIn;
        return this;
    }
    
    /// <summary>
    /// Only five HOTween ease types have a mapping; any other value logs an error and returns
    /// Linear, so an unmapped ease silently plays as linear.
    /// </summary>
    public DG.Tweening.Ease DOTweenEaseType()
    {
        if (this.easeType == Holoville.HOTween.EaseType.Linear)
            return DG.Tweening.Ease.Linear;
        if (this.easeType == Holoville.HOTween.EaseType.EaseInOutSine)
            return DG.Tweening.Ease.InOutSine;
        if (this.easeType == Holoville.HOTween.EaseType.EaseOutCubic)
            return DG.Tweening.Ease.OutCubic;
        if (this.easeType == Holoville.HOTween.EaseType.EaseInOutCubic)
            return DG.Tweening.Ease.InOutCubic;
        if (this.easeType == Holoville.HOTween.EaseType.EaseOutQuint)
            return DG.Tweening.Ease.OutQuint;
        
        Debug.LogError("Conversion not declared for easeTypeIn: " + this.easeType);
        return DG.Tweening.Ease.Linear;
    }
    
    /// <summary>
    /// Update and TimeScaleIndependentUpdate both become DOTween Normal, so the time-scale
    /// independence is lost here; callers read it separately from
    /// DOTweenUpdateTypeIsTimeIndependent.
    /// </summary>
    public DG.Tweening.UpdateType DOTweenUpdateType()
    {
        if (this.updateType == Holoville.HOTween.UpdateType.Update || this.updateType == Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate)
            return DG.Tweening.UpdateType.Normal;
        
        Debug.LogError("Conversion not declared for updateType: " + this.updateType);
        return DG.Tweening.UpdateType.Normal;
    }
    
    public bool DOTweenUpdateTypeIsTimeIndependent()
    {
        return this.updateType == Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate;
    }
}
