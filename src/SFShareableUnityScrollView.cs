/*
 * Lends one Unity ScrollRect and its canvas to a single owner at a time. SetupScrollView sizes the
 * content as fractions of the canvas rect, makes scrolling elastic, resets the position, records
 * the owner and shows the canvas; DoneWithScrollView hides it again only for that same owner. The
 * remaining methods express the content position as fractions of the canvas size.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SFShareableUnityScrollView : MonoBehaviour {
	public Canvas unityScrollViewCanvas;
	public ScrollRect unityScrollView;

	UnityEngine.Object scrollViewOwner;

	// Offset is so the center is at (0,0)
	Vector2 normalizedOffset = new Vector2(-1,1);

	public void SetupScrollView(float percentageWidth, float percentageHeight, UnityEngine.Object ownerObject){
		for (int i = 0; i<2; ++i ) { // Do it twice (since SetSizeWithCurrentAnchors has a bug)
			// Set the scrollView to this scene, if it's available	
			unityScrollView.content.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, unityScrollViewCanvas.GetComponent<RectTransform>().rect.width * percentageWidth);
			unityScrollView.content.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, unityScrollViewCanvas.GetComponent<RectTransform>().rect.height * percentageHeight);
			
			unityScrollView.movementType = ScrollRect.MovementType.Elastic;
			
			unityScrollView.normalizedPosition = normalizedOffset;

			scrollViewOwner = ownerObject;
			unityScrollViewCanvas.gameObject.SetActive(true);
		}
	}

	public void DoneWithScrollView(UnityEngine.Object ownerObject){
		// A caller that is no longer the owner cannot hide the view from whoever set it up since.
		if(scrollViewOwner == ownerObject){
			unityScrollViewCanvas.gameObject.SetActive(false);
			scrollViewOwner = null;
		}
	}

	public Vector2 ScrollViewNormalizedPosition(){
		// Anchored position divided by the canvas size, so x 400 on an 800-wide canvas reads as
		// 0.5; the setter below multiplies back.
		return new Vector2(unityScrollView.content.anchoredPosition.x / unityScrollViewCanvas.GetComponent<RectTransform>().rect.width, unityScrollView.content.anchoredPosition.y / unityScrollViewCanvas.GetComponent<RectTransform>().rect.height);
	}

	public void SetScrollViewNormalizedPosition(Vector2 newNormalizedPosition){
		unityScrollView.content.anchoredPosition = new Vector2(newNormalizedPosition.x * unityScrollViewCanvas.GetComponent<RectTransform>().rect.width, newNormalizedPosition.y * unityScrollViewCanvas.GetComponent<RectTransform>().rect.height);
	}

	public void ConstrainWidth(){
		// Pins the view to its parent's left edge with a width of 90% of the canvas.
		unityScrollView.GetComponent<RectTransform>().SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, 0f, unityScrollViewCanvas.GetComponent<RectTransform>().rect.width * 0.9f);
	}
}
