/*
 * Carries the ease type given to one visualizer cube; it has no behaviour.
 */
using UnityEngine;

public class SFTweenedVisualObject : MonoBehaviour
{
	public iTween.EaseType iTweenEaseType;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
