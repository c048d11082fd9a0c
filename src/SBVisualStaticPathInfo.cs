/*
 * Collects the static path sections on direct children and the item infos on this GameObject into
 * one SBLevelPathStaticTransitionModel, which it can also log as code. The children's hierarchy
 * order sets the order of the section models.
 */
using UnityEngine;

public class SBVisualStaticPathInfo : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public SBLevelPathStaticTransitionModel PopulateLevelTransitionInfo(SBLevelPathStaticTransitionModel lvlTransition)
	{
		// With null a new model is made; otherwise sections and items are appended to the given
		// model's existing lists.
		if (lvlTransition == null) {
			lvlTransition = new SBLevelPathStaticTransitionModel();
		}
		foreach (Transform tRaw in transform) {
			SBVisualStaticLevelPathSection section = tRaw.gameObject.GetComponent<SBVisualStaticLevelPathSection>();
			if (section != null) {
				lvlTransition.SectionModels.Add(section.PathSectionModel());
			} else {
				Debug.LogWarning("No SBVisualStaticLevelPathSection found for " + tRaw.gameObject.name);
			}
		}
		
		SBVisualStaticPathItemInfo[] itemInfos = gameObject.GetComponents<SBVisualStaticPathItemInfo>();
		foreach (SBVisualStaticPathItemInfo info in itemInfos) {
			// Items at zero or below are skipped, so an item placed exactly at the path start is
			// not exported.
			if (info.PercentageAlongPath > 0.0f) {
				lvlTransition.TextItemBaseModels.Add(new SBLevelPathItemModel(info.PercentageAlongPath, 
					info.PositionTranslation, info.RotationEulers, info.AnimateInRoutePercentage, info.AnimateOutRoutePercentage));
			}
		}
		
		return lvlTransition;
	}
	
	[ContextMenu("Print Level Path Code")]
	public void PrintLevelPathCode() {
		SBLevelPathStaticTransitionModel lvlTransition = this.PopulateLevelTransitionInfo(null);
		string rtnString = lvlTransition.CodeString();
		
		Debug.Log(rtnString);
	}
	
}
