/*
 * Raycasts from one camera against one physics layer to deliver taps to SF3DUIInputResponder
 * components. Only Began and Ended positions are cast. A responder hit on Began is remembered, and
 * a later Ended reaches it only if it is still remembered. On a frame with no positions at all,
 * every remembered responder is told its input ended outside its collider.
 */
using UnityEngine;
using System.Collections.Generic;

public class SFInputRaycastingController {
	/// <summary>
	/// Responders that got InputPositionBegan and are still waiting for an end; created on first
	/// use.
	/// </summary>
	private List<SF3DUIInputResponder> waitingInputBeganResponders;
	private Camera responderCamera;
	
	public SFInputRaycastingController(Camera responderCameraIn, SBUnityLayers raycastLayerIn) {
		responderCamera = responderCameraIn;
		RaycastLayer = raycastLayerIn;
	}

	public SBUnityLayers RaycastLayer {get; private set;}
	
	public void AddInputResponder(SF3DUIInputResponder newInputResponder, DidSelectInputResponder responderMethod) {
		if (newInputResponder.GetComponent<Collider>() == null) {
			SFDebug.LogWarning("Can't add responder, no collider found on " + newInputResponder, null);
			return;
		}
		
		// A wrong layer only warns and the responder is still registered, but the layer-masked
		// raycast can never hit it.
		if (newInputResponder.gameObject.layer != (int)this.RaycastLayer) {
			SFDebug.LogWarning("Attmping to add an input responder that is not on the SBUnityLayers.UserInterface3D layer", null);
		}
		
		newInputResponder.DidSelectResponderMethod = responderMethod;
	}
	
	public void CheckTappableAreas(SFInputPositionArray positionInputActiveArray) {

		if (positionInputActiveArray.Count > 0) {
			
			if (responderCamera == null) {
				SFDebug.LogWarning("SF3DUICameraController.Camera is null, can't check / raycast input!", null);
				return;
			}

			if (waitingInputBeganResponders == null) {
				waitingInputBeganResponders = new List<SF3DUIInputResponder>();
			}

			bool debug = false;
			
			for (int i=0; i<positionInputActiveArray.inputArray.Count;i++)
			{
				SFInputPosition p = positionInputActiveArray.inputArray[i];
				// Moved positions are skipped, so dragging never triggers a raycast.
				if (p.InputState() == SFInputPositionState.Began 
				    || p.InputState() == SFInputPositionState.Ended) {
					Vector3 mousePosition = p.PositionVector3();
					RaycastHit hit;
					Ray ray = responderCamera.ScreenPointToRay(mousePosition);
					// The mask has only this layer's bit set: layer 8 gives 1 << 8 = 256.
					LayerMask uiLayerMask = 1 << (int)this.RaycastLayer;
					
					if (Physics.Raycast(ray, out hit, 999f,uiLayerMask))
					{
						Collider objectHit = hit.collider;
						GameObject objectHitGameObject = objectHit.gameObject;
						SF3DUIInputResponder inputResponder = objectHitGameObject.GetComponent<SF3DUIInputResponder>();
						if (inputResponder == null) {
							SFDebug.LogWarning("Hit colldier on UserInterface3D that doesn't have a SF3DUIInputResponder component...", null);
						} else {
							if (p.InputState() == SFInputPositionState.Began)
							{
								inputResponder.InputPositionBegan(p);
								waitingInputBeganResponders.Add (inputResponder);
								if (debug) {
									SFDebug.LogOnScreenCounted("RAYCAST --- hit Began "+p.InstanceCount + " frame: "+Time.frameCount);
								}
							}
							else if (p.InputState() == SFInputPositionState.Ended)
							{	// hit was ENDED
								// make sure that this is an input responder that
								// observed the begin touch above! if not, ignore....
								if (waitingInputBeganResponders.Contains(inputResponder)) {
									// Remove takes out one entry, so a responder hit by two Began
									// touches stays listed until both end.
									waitingInputBeganResponders.Remove(inputResponder);
									inputResponder.InputPositionEnded(p);
									if (debug) {
										SFDebug.LogOnScreenCounted("RAYCAST --- hit Ended inst:"+p.InstanceCount + " frame: "+Time.frameCount);
									}
								} else {
									if (debug) {
										SFDebug.LogOnScreenCounted("RAYCAST --- hit Ignored"+p.InstanceCount+ " frame: "+Time.frameCount);
									}
								}
							}
							else  
							{
								SFDebug.LogError("!!! RAYCAST --- Shouldn't get here");
							}
						}
					}
				}
			}
				
		}
		
		// This runs only when the array is completely empty. After a release off every collider,
		// the responder is notified on the next frame with no input.
		if (waitingInputBeganResponders != null && waitingInputBeganResponders.Count > 0
		    && positionInputActiveArray.Count == 0) {
			for (int c=0;c<waitingInputBeganResponders.Count;c++) {
				SF3DUIInputResponder responder = waitingInputBeganResponders[c];
				responder.InputPositionEndedOutsideOfCollider();
			}
			waitingInputBeganResponders.Clear();
		}
	
	}
	
	/// <summary>
	/// This is true for any collider on the layer, even one without a responder. SFInputController
	/// uses it to ignore console-area taps that land on UI.
	/// </summary>
	public bool ContainsAHitForInputPosition(SFInputPosition inputPos) {
		Vector3 mousePosition = inputPos.PositionVector3();
		RaycastHit hit;
		Ray ray = responderCamera.ScreenPointToRay(mousePosition);
		LayerMask uiLayerMask = 1 << (int)this.RaycastLayer;
		if (Physics.Raycast(ray, out hit, 999f,uiLayerMask))
		{	
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Sends waiting responders the same ended-outside call as the empty-frame cleanup, but right
	/// away.
	/// </summary>
	public void CancelAllInput() {
		if (waitingInputBeganResponders != null && waitingInputBeganResponders.Count > 0) {
			foreach (SF3DUIInputResponder r in waitingInputBeganResponders) {
				r.InputPositionEndedOutsideOfCollider();
			}
			waitingInputBeganResponders.Clear();
		}
	}
}
