/*
 * Base class that lets controllers switch a visual effect on and off, with an optional hook for
 * delayed destruction.
 */
using UnityEngine;

public abstract class SBVisualEffectObjectController : MonoBehaviour
{
	public abstract void EnableVisual();
	public abstract void DisableVisual();

	public virtual void WillBeDestroyedWithinDelay(float delay) { }
}
