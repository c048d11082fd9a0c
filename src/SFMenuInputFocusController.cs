/*
 * Keeps one item of a menu list focused for directional input. The focus marker, this object and
 * its two particle emitters, is moved and resized onto the focused responder. Each Update reads
 * SFInputController to move focus with wrap-around or to send press and release to the focused
 * item. Nothing happens until AddSelectableInputResponders supplies a non-empty list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SFMenuInputFocusController : MonoBehaviour {

	public ParticleSystem edgeEmitter = null;
	public ParticleSystem fillEmitter = null;

	public List<SF3DUIInputResponder> inputResponders;
	private SF3DUIInputResponder currentFocusedInputResponder;


	// Update is called once per frame
	void Update () {
		UpdateMoveFocusLogic();
	}

	public void AddSelectableInputResponders(params SF3DUIInputResponder[] inputRespondersIn){
		inputResponders = new List<SF3DUIInputResponder>(inputRespondersIn);
		if(inputResponders.Count > 0){
			SetFocusToInputResponder(inputResponders[0]);
		}else{
			currentFocusedInputResponder = null;
			Debug.LogWarning("InputResponders count is 0", gameObject);
		}
	}

	private void SetFocusToInputResponder(SF3DUIInputResponder inputResponder){
		// Both emitters must be assigned; their X and Y scale take the responder's focus size
		// while Z is kept.
		transform.position = inputResponder.transform.position + transform.forward*0.3f;
		Vector3 size = inputResponder.MenuFocusSize();

		edgeEmitter.transform.localScale = new Vector3(size.x, size.y, edgeEmitter.transform.localScale.z);
		fillEmitter.transform.localScale = new Vector3(size.x, size.y, fillEmitter.transform.localScale.z);

		currentFocusedInputResponder = inputResponder;
	}


	private void UpdateMoveFocusLogic(){
		if(inputResponders != null && currentFocusedInputResponder != null){
			Vector3 focusMoveDir = SFInputController.SharedInstance.MenuFocusMoveDirection();
			if(focusMoveDir != Vector3.zero){
				if(focusMoveDir.y > 0){
					// Up moves to the previous item and wraps from the first to the last; a
					// responder missing from the list (IndexOf -1) also lands on the last.
					int indexToGrab = inputResponders.IndexOf(currentFocusedInputResponder) - 1;
					if(indexToGrab < 0){
						indexToGrab = inputResponders.Count -1;
					}
					SetFocusToInputResponder(inputResponders[indexToGrab % inputResponders.Count]);
				}else if(focusMoveDir.y < 0){
					// Down moves to the next item and wraps from the last back to the first.
					SetFocusToInputResponder(inputResponders[(inputResponders.IndexOf(currentFocusedInputResponder) + 1) % inputResponders.Count]);
				}
			}else if(SFInputController.SharedInstance.MenuFocusItemShouldBecomePressed()){
				// Press maps to InputPositionBegan and activation to InputPositionEnded, both
				// without a position.
				currentFocusedInputResponder.InputPositionBegan(null);
			}else if(SFInputController.SharedInstance.MenuFocusItemShouldActivate()){
				currentFocusedInputResponder.InputPositionEnded(null);
			}
		}
	}

}
