/*
 * Animates a tutorial arrow in and out. Going in scales it from 0 to 1 with ease-out, and going
 * out scales it from 1 to 0 with ease-in. Each step also spins the arrow at a base speed plus an
 * extra amount that fades as the scale grows. Starting either animation first completes any
 * animator still held, and finishing the out animation destroys the arrow's game object.
 */
using UnityEngine;

public class SBTutorialAnimatedArrowController {

    public SFAnimatedValue Animator;
    public float baseRotationSpeed;
    public float animatedRotationSpeedAddition;

    public SBTutorialAnimatedArrowController(SBArrowUIController arrowController, float baseRotationSpeedIn = 0, float animatedRotationSpeedAdditionIn = 0) {
        ArrowController = arrowController;
        baseRotationSpeed = baseRotationSpeedIn;
        animatedRotationSpeedAddition = animatedRotationSpeedAdditionIn;
    }

    public SBArrowUIController ArrowController { get; private set; }
    public bool IsAnimating { get; private set; }

    void SetAnimateToPercentage(float percentage) {
        if (ArrowController != null) {
            // Uniform scale equals the eased percentage.
            ArrowController.transform.localScale = Vector3.one * percentage;

            // The speed is per second of real time. With base 30, addition 60 and percentage 0.5,
            // the arrow turns 60 degrees per second.
            ArrowController.transform.Rotate(0, 0, ((animatedRotationSpeedAddition * (1 - percentage)) + baseRotationSpeed) * SFTime.realDeltaTime);
        }
    }

    public SFAnimatedValue CreateNewInAnimator(float duration = 1)
    {
        if (Animator != null) {
            Animator.Complete(false);
        }
        IsAnimating = true;

        // Snaps the arrow to zero scale before the first eased step.
        SetAnimateToPercentage(0);
        Animator = new SFAnimatedValueDelegated(0, 1, duration, SBEaseType.EaseOutSine, SetAnimateToPercentage)
            .AddEndDelegate(AnimatorInDidFinish);
        return Animator;
    }

    public SFAnimatedValue CreateNewOutAnimator(float duration = 1)
    {
        if (Animator != null) {
            Animator.Complete(false);
        }
        IsAnimating = true;

        Animator = new SFAnimatedValueDelegated(1, 0, duration, SBEaseType.EaseInSine, SetAnimateToPercentage)
            .AddEndDelegate(AnimatorOutDidFinish);
        return Animator;
    }

    void AnimatorInDidFinish() {
        IsAnimating = false;
    }

    void AnimatorOutDidFinish() {
        IsAnimating = false;
        // Clearing the reference afterwards makes later animation steps do nothing.
        UnityEngine.Object.Destroy(ArrowController.gameObject);
        ArrowController = null;
    }
}
