/*
 * Base for field reflection effects; subclasses decide when they may be destroyed.
 */
using UnityEngine;

public abstract class SBFieldItemReflectionController : MonoBehaviour {

	public bool HasEnded { get; set; }

	public abstract bool ShouldBeDestroyed();

	void Start() {
		
	}

	void Update() {
		
	}

	public virtual void WillEnd(bool withLaunch) {
	}

	public virtual void SetupForBossFire() {
	}
}
