/*
 * Lays out one MovingObjectPrefab instance per easing curve in a chosen set and moves them all
 * with iTween, so the curves can be compared side by side. Start launches a coroutine that waits
 * half a second and picks the set. For each curve it then instantiates the prefab, tags it with an
 * SFTweenedVisualObject recording the curve, parents it under this object in a row, and starts a
 * MoveTo using the public Duration, Distance and LoopType.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class SFTweenVisualizerController : MonoBehaviour
{
	public GameObject MovingObjectPrefab;
	
	public float Duration = 1.0f;
	public float Distance = 10.0f;
	public iTween.LoopType LoopType = iTween.LoopType.pingPong;
	
	List<GameObject> createdObjects = new List<GameObject>();
	
	iTween.EaseType[] iTweenInEaseTypes = new iTween.EaseType[] {
		iTween.EaseType.easeInQuad,
		iTween.EaseType.easeInCubic,
		iTween.EaseType.easeInQuart,
		iTween.EaseType.easeInQuint,
		iTween.EaseType.easeInSine,
		iTween.EaseType.easeInExpo,
		iTween.EaseType.easeInCirc,
		iTween.EaseType.easeInBounce,
		iTween.EaseType.easeInBack,
		iTween.EaseType.easeInElastic
	};
	
	iTween.EaseType[] iTweenOutEaseTypes = new iTween.EaseType[] {
		iTween.EaseType.easeOutQuad, 
		iTween.EaseType.easeOutCubic,
		iTween.EaseType.easeOutQuart,
		iTween.EaseType.easeOutQuint,
		iTween.EaseType.easeOutSine,
		iTween.EaseType.easeOutExpo,
		iTween.EaseType.easeOutCirc,
		iTween.EaseType.easeOutBounce,
		iTween.EaseType.easeOutBack,
		iTween.EaseType.easeOutElastic
	};
	
	iTween.EaseType[] iTweenInOutEaseTypes = new iTween.EaseType[] {
		iTween.EaseType.easeInOutQuad,
		iTween.EaseType.easeInOutCubic,
		iTween.EaseType.easeInOutQuart,
		iTween.EaseType.easeInOutQuint,
		iTween.EaseType.easeInOutSine,
		iTween.EaseType.easeInOutExpo,
		iTween.EaseType.easeInOutCirc,
		iTween.EaseType.easeInOutBounce,
		iTween.EaseType.easeInOutBack,
		iTween.EaseType.easeInOutElastic,
	};
	
	iTween.EaseType[] iTweenMiscEaseTypes = new iTween.EaseType[] {
		iTween.EaseType.linear,
		iTween.EaseType.spring,
		iTween.EaseType.punch
	};
	
	// Use this for initialization
	void Start ()
	{
		StartCoroutine(BeginTweenVisualizationTest());
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	IEnumerator BeginTweenVisualizationTest()
	{
		yield return SFTimeController.WaitForSeconds(0.5f, true);
		

		// mode is fixed at 0, which falls to the else branch and uses iTweenOutEaseTypes; values 1
		// to 4 pick the out, in, in-out or misc sets.
		int mode = 0;
		iTween.EaseType[] easeTypesArray;
		if (mode == 1) {
			easeTypesArray = iTweenOutEaseTypes;			
		} else if (mode == 2) {
			easeTypesArray = iTweenInEaseTypes;		
		} else if (mode == 3) {
			easeTypesArray = iTweenInOutEaseTypes;		
		} else if (mode == 4) {
			easeTypesArray = iTweenMiscEaseTypes;		
		} else {
			easeTypesArray = iTweenOutEaseTypes;
		}
		
		
		for (int i = 0; i < easeTypesArray.Length; i++) {
			iTween.EaseType theEaseType = easeTypesArray[i];
			
			GameObject newCube = GameObject.Instantiate(MovingObjectPrefab);
			
			SFTweenedVisualObject tweenedScript = newCube.AddComponent<SFTweenedVisualObject>();
			tweenedScript.iTweenEaseType = theEaseType;
			
			newCube.transform.parent = transform;
			// Spaces cubes 1.5 units apart along local z, so the tenth (i = 9) sits at z = 13.5.
			newCube.transform.localPosition = new Vector3(0f, 0.0f, i * 1.5f);
			
			// Each cube moves to x = Distance over Duration seconds and repeats per LoopType,
			// which defaults to pingPong.
			iTween.MoveTo(newCube, iTween.Hash("x", Distance, "time", Duration, "looptype", LoopType, "easetype", theEaseType));
			
			createdObjects.Add(newCube);
		}
	}
}
