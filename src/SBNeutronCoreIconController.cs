using UnityEngine;

// The 3D neutron core emblem (a pulsar variant for the final system), scaled in and out from its base scale while it spins.
public class SBNeutronCoreIconController : SFUnityAnimatableMonoBehavior
{
	public float spinDegreesPerSecond = 40f;

	Vector3 baseScale = Vector3.one;

	void Awake()
	{
		baseScale = transform.localScale;
	}

	public override void Update()
	{
		base.Update();

		transform.Rotate(0, spinDegreesPerSecond * SFTime.menuDeltaTime, 0, Space.Self);
	}

	public void SetScaleTo(float scale)
	{
		baseScale = Vector3.one * scale;
		transform.localScale = baseScale;
	}

	public void AnimateIn(float duration)
	{
		gameObject.SetActive(true);
		transform.localScale = Vector3.zero;

		AddAnimatedValue(new SFAnimatedValueDelegated(0, 1, duration, SBEaseType.EaseOutBack, SFTimeType.Menu, UpdateScaleToPercentage));
	}

	public void AnimateOut(float duration)
	{
		AddAnimatedValue(new SFAnimatedValueDelegated(1, 0, duration, SBEaseType.EaseInCubic, SFTimeType.Menu, UpdateScaleToPercentage, AnimateOutDidFinish));
	}

	void UpdateScaleToPercentage(float percentage)
	{
		transform.localScale = baseScale * percentage;
	}

	void AnimateOutDidFinish()
	{
		gameObject.SetActive(false);
	}
}
