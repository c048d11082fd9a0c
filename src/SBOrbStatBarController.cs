/*
 * PopulateWithNumberOfOrbs rebuilds the row and must come first, because SetBarValue clamps
 * against the number of emitters. SetBarValue and SetBarValuePercentage update litOrbCount, burst
 * any orbs that were lost, and refresh emission and the ring position. The flash methods toggle
 * remainingOrbsAreVisible, which UpdateOrbVisuals reads. The in and out animations only scale the
 * orbs, and a new one cancels the previous.
 */
using UnityEngine;
using System.Collections.Generic;

// Health (or boss health) as a row of orb emitters along the local z axis; the orbs still lit are round(percentage x orb count).
// A ring emitter circles the last lit orb.
public class SBOrbStatBarController : SFUnityAnimatableMonoBehavior
{
	#region Config
	public ParticleSystem OrbEmitterPrefab;
	public ParticleSystem RingEmitter;

	public float OrbSpacing = 0.42f;
	public float RingDegreesPerSecond = 180f;

	const float kAnimateDuration = 0.5f;
	const int kLostOrbBurstCount = 30;
	#endregion

	#region State
	List<ParticleSystem> orbEmitters = new List<ParticleSystem>();
	Vector3 orbScale = Vector3.one;
	Color orbColor = Color.white;
	int litOrbCount;
	float ringDirection = 1;
	bool remainingOrbsAreVisible = true;
	SFAnimatedValue inOutAnimator;
	#endregion

	public override void Update()
	{
		base.Update();

		// The ring spins in gameplay time, and ReverseRingEmitterDirection flips its sign.
		RingEmitter.transform.Rotate(0, ringDirection * RingDegreesPerSecond * SFTime.gameplayDeltaTime, 0, Space.Self);
	}

	#region Orbs
	public void PopulateWithNumberOfOrbs(int numberOfOrbs)
	{
		for (int i = 0; i < orbEmitters.Count; i++)
		{
			Destroy(orbEmitters[i].gameObject);
		}
		orbEmitters.Clear();

		// The prefab's scale is the full size that the in/out animation scales between.
		orbScale = OrbEmitterPrefab.transform.localScale;

		for (int i = 0; i < numberOfOrbs; i++)
		{
			ParticleSystem orb = Instantiate(OrbEmitterPrefab);
			orb.name = "Orb " + i;
			orb.transform.AddChildGameObjectToParentAtZero(transform);
			orb.transform.localPosition = new Vector3(0, 0, i * OrbSpacing);
			orb.transform.localScale = orbScale;
			orb.startColor = orbColor;
			orb.Play();
			orbEmitters.Add(orb);
		}

		// A freshly built bar starts with every orb lit.
		litOrbCount = numberOfOrbs;
		UpdateOrbVisuals();
	}

	public void SetBarValuePercentage(float percentage)
	{
		// For example, with 10 orbs, 0.34 gives 3.4, which rounds to 3 lit orbs; values outside
		// 0..1 are clamped first.
		SetBarValue(Mathf.RoundToInt(Mathf.Clamp01(percentage) * orbEmitters.Count));
	}

	public void SetBarValue(int value)
	{
		int newLitOrbCount = Mathf.Clamp(value, 0, orbEmitters.Count);

		// Only orbs going from lit to unlit burst. Dropping from 5 to 3 bursts orbs 3 and 4, while
		// raising the count bursts nothing.
		for (int i = newLitOrbCount; i < litOrbCount; i++)
		{
			orbEmitters[i].Emit(kLostOrbBurstCount);
		}

		litOrbCount = newLitOrbCount;
		UpdateOrbVisuals();
	}

	public void SetColor(Color color)
	{
		orbColor = color;

		for (int i = 0; i < orbEmitters.Count; i++)
		{
			orbEmitters[i].startColor = color;
		}
		RingEmitter.startColor = color;
	}

	public void ReverseRingEmitterDirection()
	{
		ringDirection *= -1;
	}

	void UpdateOrbVisuals()
	{
		for (int i = 0; i < orbEmitters.Count; i++)
		{
			ParticleSystem.EmissionModule emission = orbEmitters[i].emission;
			// Emission is off for unlit orbs and also for every orb while the flash has hidden
			// them.
			emission.enabled = i < litOrbCount && remainingOrbsAreVisible;
		}

		if (litOrbCount > 0)
		{
			RingEmitter.transform.localPosition = orbEmitters[litOrbCount - 1].transform.localPosition;
		}
		else
		{
			// The ring is stopped when no orb is lit and is not restarted here; AnimateIn and
			// RestoreFromFlashingRemainingHealthOrbs play it again.
			RingEmitter.Stop();
		}
	}
	#endregion

	#region Flashing
	public void SetFlashRemainingHealthOrbsVisible(bool visible)
	{
		remainingOrbsAreVisible = visible;

		for (int i = 0; i < litOrbCount; i++)
		{
			if (visible)
			{
				orbEmitters[i].Play();
			}
			else
			{
				// Clearing removes the particles already shown, so hidden orbs vanish at once
				// instead of fading.
				orbEmitters[i].Clear();
			}
		}
		UpdateOrbVisuals();
	}

	public void RestoreFromFlashingRemainingHealthOrbs()
	{
		SetFlashRemainingHealthOrbsVisible(true);

		if (litOrbCount > 0)
		{
			RingEmitter.Play();
		}
	}

	public void SimulateAllEmitters(float deltaTime)
	{
		for (int i = 0; i < orbEmitters.Count; i++)
		{
			// This advances each emitter by deltaTime, including its children, without restarting
			// it.
			orbEmitters[i].Simulate(deltaTime, true, false);
		}
		RingEmitter.Simulate(deltaTime, true, false);
	}
	#endregion

	#region Animate In & Out
	public void PrepareToAnimateIn()
	{
		// The previous in/out animator is removed first so two animations never fight over the orb
		// scales.
		StopInOutAnimation();
		UpdateOrbsToAnimatedInPercentage(0);
		RingEmitter.Stop();
	}

	public void AnimateIn()
	{
		StopInOutAnimation();
		if (litOrbCount > 0)
		{
			RingEmitter.Play();
		}
		inOutAnimator = AddAnimatedValue(new SFAnimatedValueDelegated(0, 1, kAnimateDuration, SBEaseType.EaseOutCubic, SFTimeType.Gameplay, UpdateOrbsToAnimatedInPercentage));
	}

	public void AnimateOut()
	{
		StopInOutAnimation();
		RingEmitter.Stop();
		inOutAnimator = AddAnimatedValue(new SFAnimatedValueDelegated(1, 0, kAnimateDuration, SBEaseType.EaseInCubic, SFTimeType.Gameplay, UpdateOrbsToAnimatedInPercentage));
	}

	void StopInOutAnimation()
	{
		if (inOutAnimator != null)
		{
			animatedValueSet.RemoveAnimatedValue(inOutAnimator);
			inOutAnimator = null;
		}
	}

	// Orbs scale in one after another from the bottom of the row.
	void UpdateOrbsToAnimatedInPercentage(float percentage)
	{
		for (int i = 0; i < orbEmitters.Count; i++)
		{
			// Orb i grows between percentages i/(n+1) and (i+1)/(n+1). With 4 orbs at 0.5, the
			// value is 2.5 - i, so orbs 0 and 1 are full, orb 2 is at half size and orb 3 is at
			// zero.
			float orbPercentage = Mathf.Clamp01(percentage * (orbEmitters.Count + 1) - i);
			orbEmitters[i].transform.localScale = orbScale * orbPercentage;
		}
	}
	#endregion
}
