/*
 * Assembles this level set's model from its raw data, sets its skybox, and fills its table of
 * level-to-level path transitions. LevelSetData runs the steps in that order. SetupTransitions
 * asks LevelPathLevelNumber for level 0, 1, 2 and so on, stores each result by level number, and
 * stops at the first null. Each of the four transitions is two straight sections and two Bezier
 * curves in alternating order, plus text items placed along the path and the strings shown on
 * them.
 */
using UnityEngine;

public partial class SBLevelDataSecondSetV2
{
	public static SBLevelSetModel LevelSetData()
	{
		// The skybox is assigned after RawLeveSetData returns, so this value is the one the
		// returned model carries.
		SBLevelSetModel levelSetModel = RawLeveSetData();
		levelSetModel.SkyboxType = SBSkyboxType.MSS13Green;
		
		// Transitions are attached last, once the model already holds its raw data and skybox.
		SetupTransitions(levelSetModel);
		
		return levelSetModel;
	}
	
	
	private static void SetupTransitions(SBLevelSetModel levelSetModel)
	{
		// MakeValid runs before the loop writes any entry into LevelPathTransitions by index.
		levelSetModel.MakeValid();
		
		int currentLevelNum = 0;
		SBLevelPathStaticTransitionModel levelPathModel = LevelPathLevelNumber(currentLevelNum);
		// The loop ends at the first level number with no transition. With the four cases below,
		// levels 0 to 3 are stored and probing 4 returns null. Level numbers must stay contiguous,
		// because a gap would stop the loop and silently drop every later level.
		while(levelPathModel != null)
		{
			levelSetModel.LevelPathTransitions[currentLevelNum] = levelPathModel;
			
			currentLevelNum++;
			levelPathModel = LevelPathLevelNumber(currentLevelNum);
		}
		
		// This is called once, after every level's AddMainTextPathItems call has run inside the
		// loop.
		SBLevelPathStaticTransitionModel.FinishedAddingPathTextsForCurrentSet();
	}
	private static SBLevelPathStaticTransitionModel LevelPathLevelNumber(int levelNum)
	{
		// Stays null when levelNum matches no branch, which is the caller's signal to stop.
		SBLevelPathStaticTransitionModel levelPathModel = null;
		
		// Each else-if compares levelNum with cNum and then increments it, so the branches match
		// 0, 1, 2 and 3 in source order. Inserting or reordering a branch renumbers every branch
		// after it.
		int cNum = 0;
		
		if(levelNum == cNum++)
		{
			levelPathModel = new SBLevelPathStaticTransitionModel();
			
			
			// Sections are kept in list order: a long straight run, a curve, a short straight, and
			// a second curve. Each curve's first control point is the origin.
			levelPathModel.SectionModels.Add(new SBPathTransitionStraightSectionModel(distance:184.8f, constAccelToZero: 0f, easeType:SBEaseType.EaseInOutSine));
			levelPathModel.SectionModels.Add(new SBPathTransitionConstantRateBezierCurveSectionModel(
				new ConstantRateBezierCurve(new Vector3(0.00f, 0.00f, 0.00f), new Vector3(33.01509f, -23.63286f, 170.9259f), new Vector3(-65.88894f, 17.48348f, 211.1947f), new Vector3(-232.4118f, 48.41246f, 228.758f), desiredSegmentLength:0.04f), new Vector3(0.00f, 0.9341791f, 0.3568045f)
			));
			levelPathModel.SectionModels.Add(new SBPathTransitionStraightSectionModel(distance:28.94f, constAccelToZero: 0f, easeType:SBEaseType.EaseInOutSine));
			levelPathModel.SectionModels.Add(new SBPathTransitionConstantRateBezierCurveSectionModel(
				new ConstantRateBezierCurve(new Vector3(0.00f, 0.00f, 0.00f), new Vector3(0.00f, 0.8850942f, 38.37025f), new Vector3(0.00f, 3.056731f, 77.90326f), new Vector3(12.52429f, 16.83339f, 116.2735f), desiredSegmentLength:0.04f), new Vector3(0.00f, 1.00f, 0.00f)
			));
			
			
			// Two items are added here, matching the two strings passed to AddMainTextPathItems
			// below. Each item's visible window (0.03–0.30 and 0.50–0.87) ends before the next one
			// begins.
			levelPathModel.TextItemBaseModels.Add(new SBLevelPathItemModel(startPerc:0.39f, posOffset:new Vector3(3.664775f, 11.83508f, -1.120567e-05f), euler:new Vector3(-1.667342e-06f, 18.52093f, 1.13338e-07f), startVisiblePerc:0.03f, endVisiblePerc:0.30f));
			levelPathModel.TextItemBaseModels.Add(new SBLevelPathItemModel(startPerc:0.97f, posOffset:new Vector3(-0.1419234f, 9.054642f, 1.275249f), euler:new Vector3(-1.300763e-06f, 358.50f, 2.298797e-06f), startVisiblePerc:0.50f, endVisiblePerc:0.87f));
			
			
			levelPathModel.AddMainTextPathItems(
				"The ship continued\non its journey.",
				"Next it encountered a block\nthat was indestructable."
			);
		}
		
		else if(levelNum == cNum++)
		{
			// Same layout as level 0, with the Y of every first-curve control point negated (for
			// example 23.63286 instead of -23.63286) and the X of the second curve's end point
			// flipped to -12.52429.
			levelPathModel = new SBLevelPathStaticTransitionModel();
			
			
			levelPathModel.SectionModels.Add(new SBPathTransitionStraightSectionModel(distance:184.8f, constAccelToZero: 0f, easeType:SBEaseType.EaseInOutSine));
			levelPathModel.SectionModels.Add(new SBPathTransitionConstantRateBezierCurveSectionModel(
				new ConstantRateBezierCurve(new Vector3(0.00f, 0.00f, 0.00f), new Vector3(33.01509f, 23.63286f, 170.9259f), new Vector3(-65.88894f, -17.48348f, 211.1947f), new Vector3(-232.4118f, -48.41246f, 228.758f), desiredSegmentLength:0.04f), new Vector3(0.00f, 0.99986f, -0.01673584f)
			));
			levelPathModel.SectionModels.Add(new SBPathTransitionStraightSectionModel(distance:28.94f, constAccelToZero: 0f, easeType:SBEaseType.EaseInOutSine));
			levelPathModel.SectionModels.Add(new SBPathTransitionConstantRateBezierCurveSectionModel(
				new ConstantRateBezierCurve(new Vector3(0.00f, 0.00f, 0.00f), new Vector3(0.00f, 0.8850942f, 38.37025f), new Vector3(0.00f, 3.056731f, 77.90326f), new Vector3(-12.52429f, 16.83339f, 116.2735f), desiredSegmentLength:0.04f), new Vector3(0.00f, 1.00f, 0.00f)
			));
			
			
			levelPathModel.TextItemBaseModels.Add(new SBLevelPathItemModel(startPerc:0.39f, posOffset:new Vector3(3.664775f, 11.83508f, -1.120567e-05f), euler:new Vector3(-1.667342e-06f, 18.52093f, 1.13338e-07f), startVisiblePerc:0.03f, endVisiblePerc:0.30f));
			// Only the second item differs from level 0, with its own offset and a rotation about
			// Z instead of Y.
			levelPathModel.TextItemBaseModels.Add(new SBLevelPathItemModel(startPerc:0.97f, posOffset:new Vector3(2.893413f, -5.737937f, -5.334616e-06f), euler:new Vector3(0.00f, 0.00f, 357.3359f), startVisiblePerc:0.50f, endVisiblePerc:0.87f));
			
			
			levelPathModel.AddMainTextPathItems(
				"The ship was still stunned\n from the lifeform encounter.",
				"The ship had never seen\nanything like it."
			);
		}
		
		else if(levelNum == cNum++)
		{
			levelPathModel = new SBLevelPathStaticTransitionModel();
			
			
			// Level 2 opens with a 5-unit straight instead of 184.8, and its curves span larger
			// distances (the first ends near Z 518.6).
			levelPathModel.SectionModels.Add(new SBPathTransitionStraightSectionModel(distance:5.00f, constAccelToZero: 0f, easeType:SBEaseType.EaseInOutSine));
			levelPathModel.SectionModels.Add(new SBPathTransitionConstantRateBezierCurveSectionModel(
				new ConstantRateBezierCurve(new Vector3(0.00f, 0.00f, 0.00f), new Vector3(53.87078f, -18.10553f, 278.9001f), new Vector3(-24.5286f, 28.52783f, 276.429f), new Vector3(193.7543f, -96.75652f, 518.5785f), desiredSegmentLength:0.04f), new Vector3(0.00f, 0.9175934f, -0.3975202f)
			));
			levelPathModel.SectionModels.Add(new SBPathTransitionStraightSectionModel(distance:30.00f, constAccelToZero: 0f, easeType:SBEaseType.EaseInOutSine));
			levelPathModel.SectionModels.Add(new SBPathTransitionConstantRateBezierCurveSectionModel(
				new ConstantRateBezierCurve(new Vector3(0.00f, 0.00f, 0.00f), new Vector3(0.00f, 2.735004f, 118.5668f), new Vector3(0.00f, -4.930642f, 240.7266f), new Vector3(-230.1231f, 71.9421f, 359.2934f), desiredSegmentLength:0.04f), new Vector3(0.00f, 0.9882084f, -0.1531156f)
			));
			
			
			// Three items match the three strings below. Their visible windows 0.05–0.38,
			// 0.39–0.63 and 0.64–0.84 follow one another without overlapping.
			levelPathModel.TextItemBaseModels.Add(new SBLevelPathItemModel(startPerc:0.45f, posOffset:new Vector3(-2.870312f, 13.1265f, 11.17791f), euler:new Vector3(359.7274f, 0.1712222f, 1.297575f), startVisiblePerc:0.05f, endVisiblePerc:0.38f));
			levelPathModel.TextItemBaseModels.Add(new SBLevelPathItemModel(startPerc:0.70f, posOffset:new Vector3(-3.606081e-06f, 7.674874f, 1.555681e-05f), euler:new Vector3(0.00f, 0.00f, 0.00f), startVisiblePerc:0.39f, endVisiblePerc:0.63f));
			levelPathModel.TextItemBaseModels.Add(new SBLevelPathItemModel(startPerc:0.90f, posOffset:new Vector3(-3.606081e-06f, 7.674874f, 1.555681e-05f), euler:new Vector3(0.00f, 0.00f, 0.00f), startVisiblePerc:0.64f, endVisiblePerc:0.84f));
			
			
			levelPathModel.AddMainTextPathItems(
				"Why did the\nlifeform attack?",
				"And where could it\nhave come from?",
				"Did it somehow evolve\nin the vaccum of space?"
			);
		}
		
		else if(levelNum == cNum++)
		{
			levelPathModel = new SBLevelPathStaticTransitionModel();
			
			
			// Level 3 reuses level 0's straight distances and its second curve unchanged. Only the
			// first curve and the text placement differ.
			levelPathModel.SectionModels.Add(new SBPathTransitionStraightSectionModel(distance:184.8f, constAccelToZero: 0f, easeType:SBEaseType.EaseInOutSine));
			levelPathModel.SectionModels.Add(new SBPathTransitionConstantRateBezierCurveSectionModel(
				new ConstantRateBezierCurve(new Vector3(0.00f, 0.00f, 0.00f), new Vector3(-39.94826f, -28.59576f, 206.8203f), new Vector3(79.72562f, 21.15501f, 255.5456f), new Vector3(281.2183f, 58.57908f, 276.7972f), desiredSegmentLength:0.04f), new Vector3(0.00f, 0.934179f, 0.3568047f)
			));
			levelPathModel.SectionModels.Add(new SBPathTransitionStraightSectionModel(distance:28.94f, constAccelToZero: 0f, easeType:SBEaseType.EaseInOutSine));
			levelPathModel.SectionModels.Add(new SBPathTransitionConstantRateBezierCurveSectionModel(
				new ConstantRateBezierCurve(new Vector3(0.00f, 0.00f, 0.00f), new Vector3(0.00f, 0.8850942f, 38.37025f), new Vector3(0.00f, 3.056731f, 77.90326f), new Vector3(12.52429f, 16.83339f, 116.2735f), desiredSegmentLength:0.04f), new Vector3(0.00f, 1.00f, 0.00f)
			));
			
			
			levelPathModel.TextItemBaseModels.Add(new SBLevelPathItemModel(startPerc:0.44f, posOffset:new Vector3(3.664781f, 11.83509f, -1.788139e-05f), euler:new Vector3(-2.934847e-06f, 347.9766f, 356.7332f), startVisiblePerc:0.01f, endVisiblePerc:0.35f));
			levelPathModel.TextItemBaseModels.Add(new SBLevelPathItemModel(startPerc:0.97f, posOffset:new Vector3(-0.1419234f, 9.054642f, 1.275249f), euler:new Vector3(-1.300763e-06f, 358.50f, 2.298797e-06f), startVisiblePerc:0.50f, endVisiblePerc:0.88f));
			
			
			levelPathModel.AddMainTextPathItems(
				"And would there\nbe more of them?",
				"The ship would keep\nexploring to find out."
			);
		}
		
		
		
		// Returns null for any levelNum outside 0 to 3, negatives included.
		return levelPathModel;
	}
}
