/*
 * Loads the raw level set, then adds hitpoints to every block, scaled by how far each level sits
 * in the set, giving Detonation blocks a larger increase; finally fixes the ball speed scalar and
 * returns the set.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public partial class SBLevelDataDetonationV2MidCore
{
    public SBLevelDataDetonationV2MidCore()
    {
    }

    public static SBLevelSetModel LevelSetData()
    {
        SBLevelSetModel levelSetModel = RawLevelSetData();

        Int32 levelIndex = 0;
        Int32 levelCount = levelSetModel.NumberOfLevels;
        foreach (SBLevelModel levelModel in levelSetModel.LevelModels)
        {
            List<SBBlockModel> allBlockModels = levelModel.AllBlockModels();
            Single t = SFMath.PercentageOfValueBetweenValues(levelIndex, 0, levelCount, true);

            for (Int32 i = 0; i < allBlockModels.Count; i++)
            {
                SBBlockModel blockModel = allBlockModels[i];
                if (blockModel.BlockType == SBBlockType.Detonation)
                {
                    // Mathf.Lerp clamps t, so at t = 0.5 a Detonation block gains 2.25 hitpoints.
                    blockModel.Hitpoints += Mathf.Lerp(1.5f, 3.0f, t);
                }
                else
                {
                    blockModel.Hitpoints += Mathf.Lerp(0.5f, 1.5f, t);
                }

            }

            // Advancing once per level is what makes t, and so the added hitpoints, change across
            // the set.
            levelIndex++;
        }

        levelSetModel.BallSpeedScalar = 1.15f;

        return levelSetModel;
    }
}
