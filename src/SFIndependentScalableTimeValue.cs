/*
 * Keeps its own clock whose rate is a scalar that moves toward a target. Each UpdateWithTimeDelta
 * first changes the scalar through SFMath.ValueWithMaxChange, then advances the clock by delta
 * times that scalar. SetTimeScalarToAnimate sets one scalar at once and then targets another.
 */
using UnityEngine;

public class SFIndependentScalableTimeValue
{
    float coreTimeVal;

    float coreTimeValScalar = 1.0f;
    float coreTimeValTargetScalar = 1.0f;
    float coreTimeValScalarMaxDelta = 3.0f;

    public SFIndependentScalableTimeValue(float maxDeltaPerSecond)
    {
        SetTimeScalarAnimationDelta(maxDeltaPerSecond);
    }

    public float TimeValue()
    {
        return coreTimeVal;
    }

    public float CurrentTimeScalar()
    {
        return coreTimeValScalar;
    }

    public void SetTimeScalar(float newScalar, bool animated = true)
    {
        coreTimeValTargetScalar = newScalar;

        if(!animated)
            coreTimeValScalar = newScalar;
    }

    public void SetTimeScalarAnimationDelta(float maxDeltaPerSecond)
    {
        coreTimeValScalarMaxDelta = maxDeltaPerSecond;
    }

    public void SetTimeScalarToAnimate(float immediateScalar, float endScalar)
    {
        SetTimeScalar(immediateScalar, false);
        SetTimeScalar(endScalar, true);
    }

    public void UpdateWithTimeDelta(float timeDelta)
    {
        coreTimeValScalar = SFMath.ValueWithMaxChange(
            coreTimeValScalar, coreTimeValTargetScalar, coreTimeValScalarMaxDelta * timeDelta);

        coreTimeVal += timeDelta * coreTimeValScalar;
    }
}
