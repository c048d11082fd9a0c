/*
 * Tracks one placed route item and whether it has been animated in and out, playing
 * scale-and-rotate text animations when its object carries an SF3DTextGameObject. The route
 * controller calls AnimateIn and then AnimateOut as the ship's progress passes the item's
 * percentages.
 */
using UnitySF;
using UnityEngine;

public class SBLevelPathItemController {

	public GameObject itemGameObject;
	public SBLevelPathItemModel itemModel;

	//
	// Setup
	//

	public SBLevelPathItemController(GameObject gameObjIn, SBLevelPathItemModel modelIn) {
		this.itemGameObject = gameObjIn;
		this.itemModel = modelIn;
	}

	//
	// Computed
	//

	public SF3DTextGameObject textGameObject {
		get {
			// Looked up on every access, not cached.
			return this.itemGameObject.GetComponent<SF3DTextGameObject>();
		}
	}

	public bool isTextType {
		get {
			return (this.textGameObject != null);
		}
	}

	//
	// State
	//

	public bool hasAnimatedIn {
		get; private set;
	}

	public bool hasAnimatedOut {
		get; private set;
	}

	//
	// Interface
	//

	public void AnimateIn() {
		// Set whatever the object type, so the route controller moves on to the animate-out check.
		this.hasAnimatedIn = true;

		//this could be more modular/complex if desired
		if (this.isTextType) {
			this.itemGameObject.SetActive(true);
			this.textGameObject.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.75f, null, false, SFTimeType.Gameplay, false);
		}
	}

	public void AnimateOut() {
		this.hasAnimatedOut = true;

		if (this.isTextType) {
			this.textGameObject.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, 0.5f, null, false, SFTimeType.Gameplay, false);
		}
	}
}
