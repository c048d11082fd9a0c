/*
 * Abstract base for background visuals that adds nothing to its parent class.
 */
using UnityEngine;

public abstract class SBDistantBackgroundObjectController : SBVisualEffectObjectController {
	
}
