/*
 * Drives a deformable wave-mesh playing field. On Start it hides a fallback plane, trims water
 * refraction on low tiers and gives the renderer its own material copy.
 * CreateFieldWithWidthAndDepth then builds the mesh and its ripple grids, sized by device
 * performance tier. Gameplay controllers call the Add and PaddleMovedToPosition methods, which
 * turn object positions into ripples on the main or shockwave grid. ResetShaderColoringAndSetup
 * hooks the wave modifier's vertex-update delegate to the grid line renderer and the reflection
 * controller, so those follow mesh changes. CreateFieldWithWidthAndDepth must run before any
 * ripple call, because the grid infos stay null until then.
 */
using UnityEngine;
using System.Collections;
using Shapes;
using Anomalies;

public class SBFieldMeshModifierController : MonoBehaviour
{
	public SFDynamicWaveMeshModifier WaveModifier;
	/// <summary>
	/// Primary ripple layer, created in CreateFieldWithWidthAndDepth; most continuous impressions
	/// land here.
	/// </summary>
	SFWaveRippleGridInfo mainGridInfo;
	/// <summary>
	/// Secondary, sharper layer; on tiers below the shockwave threshold it is the same object as
	/// mainGridInfo, so ripples sent here land on the main grid.
	/// </summary>
	SFWaveRippleGridInfo shockwaveGridInfo;
	public SFGridPlaneLineRenderer gridLineRenderer;

	/// <summary>
	/// Multipliers used only by the missile launch ripple's radius and depth.
	/// </summary>
	public float tempRadiusScalar = 1.0f;
	public float tempDepthScalar = 1.0f;

	public bool UseHiEndRipples = true;
	public Color RippleColor = Color.white;

    public SBFieldReflectionEffectsController ReflectionsEffectController;
    public GameObject SimplePlane;

    public BoxCollider FlareOccluderCollider;

	/// <summary>
	/// The state SwitchUpdates flips; UpdatesEnabled reads WaveModifier.AllowUpdates directly
	/// rather than this field.
	/// </summary>
	bool fieldUpdatesEnabled;
    /// <summary>
    /// Stays negative until GameplayWillBegin, which keeps Update from touching the grid offset
    /// before gameplay starts.
    /// </summary>
    float gameplayStartTime = -1.0f;

    public bool UpdatesEnabled
    {
        get
        {
            return WaveModifier.AllowUpdates;
        }
    }

    void Start ()
    {
        if(SimplePlane != null)
        {
            SimplePlane.SetActive(false);
        }

        Water water = gameObject.GetComponent<Water>();
        // Applies only at or below the given tier; the mask edit ANDs the current refract mask
        // with the complement of bit 8, clearing layer 8 alone and leaving every other layer as it
        // was.
        if(water != null && SBPerformanceSettings.PerformanceTierIsEqualOrLessThan(SBDevicePerformanceTier.iPhone5_GenOrEquiv))
        {
            // remove water refract layers for lower performance render target to prevent growth of "scene captured" textures
            water.m_RefractLayers = (LayerMask)((~(1 << 8)) & (int)water.m_RefractLayers);
        }

		// make material instanceable by using instantiate
		GetComponent<Renderer>().material = Instantiate<Material>(GetComponent<Renderer>().material);
		// Runs after the material copy so the ripple color is written to this object's own
		// instance, not the shared material.
		ResetShaderColoringAndSetup();
	}

    public void GameplayWillBegin()
    {
        gameplayStartTime = SFTime.gameplayTime;
    }

    public void LevelTransitionWillFinishIn(float duration)
    {
        // Front edge emission ends after a tenth of the transition, e.g. 0.2 s into a 2 s
        // transition.
        StartCoroutine(co_DelayedEndEmissionForFrontEdge(duration*0.1f));
    }

    public void EndEmissionForRearBounds()
    {
        ReflectionsEffectController.EndEmissionForRearBounds();
    }
    
    public IEnumerator co_DelayedEndEmissionForFrontEdge(float delay)
    {
        yield return SFTimeController.WaitForSeconds(delay, true);
        ReflectionsEffectController.EndEmissionForFrontEdge();
    }

	void Update()
	{
        if (gameplayStartTime >= 0.0f)
        {
            // Ramps the line renderer's offset scalar linearly over the first second of gameplay
            // (0.25 s in gives 0.25), then holds it at 1.
            float elapsedTime = SFTime.gameplayTime - gameplayStartTime;
            float valueOffsetGridScalar = 0;
            if (elapsedTime < 1.0f)
            {
                valueOffsetGridScalar = elapsedTime;
            }
            else
            {
                valueOffsetGridScalar = 1.0f;
            }

            if (UseHiEndRipples && gridLineRenderer != null)
            {
                gridLineRenderer.valueOffsetGridScalar = valueOffsetGridScalar;
            }
        }
	}
	
	public void SetRippleColor(Color color)
	{
		RippleColor = color;
		// Reapplies shader and line renderer state so the new color shows at once.
		ResetShaderColoringAndSetup();
	}

    public void SetEdgeEffectColor(Color color)
    {
        ReflectionsEffectController.SetEdgeEffectColor(color);
    }

	/// <summary>
	/// Also callable from the editor context menu.
	/// </summary>
	[ContextMenu("Reset Shader Settings")]
	public void ResetShaderColoringAndSetup()
	{
		if(gridLineRenderer != null)
		{
			gridLineRenderer.SetBaseColor(RippleColor);
			gridLineRenderer.AllowUpdates = UseHiEndRipples;
			gridLineRenderer.enabled = UseHiEndRipples;
			if(WaveModifier != null)
			{
                // Removing before adding keeps the handler from being subscribed twice when this
                // runs again (Start, then each SetRippleColor); with hi-end ripples off, the line
                // renderer stays unsubscribed.
                WaveModifier.waveMeshDelegate -= gridLineRenderer.WaveModifierDidUpdateVertices;
                if (UseHiEndRipples)
                {
                    WaveModifier.waveMeshDelegate += gridLineRenderer.WaveModifierDidUpdateVertices;
                }
                // Same remove-then-add for the reflection controller, which is hooked regardless
                // of UseHiEndRipples, but only when both gridLineRenderer and WaveModifier exist.
                WaveModifier.waveMeshDelegate -= ReflectionsEffectController.WaveModifierDidUpdateVertices;
                WaveModifier.waveMeshDelegate += ReflectionsEffectController.WaveModifierDidUpdateVertices;
			}
		}

		Color ripplesShaderColor = RippleColor;
		if(UseHiEndRipples)
		{
			// With hi-end ripples, the line renderer draws the ripples, so the shader's ripple
			// color gets zero alpha; otherwise the full RippleColor, alpha included, goes to the
			// shader.
			ripplesShaderColor.a = 0f;
		}

		GetComponent<Renderer>().material.SetColor("_RippleColor", ripplesShaderColor);
	}

	public void BeginUpdates()
	{
		WaveModifier.AllowUpdates = true;
		if(gridLineRenderer != null)
		{
			gridLineRenderer.AllowUpdates = true;
		}
		fieldUpdatesEnabled = true;
	}

	public void SwitchUpdates()
	{
		if(!fieldUpdatesEnabled)
		{
			BeginUpdates();
		}
		else
		{
			EndUpdates();
		}
	} 

	public void EndUpdates()
	{
		// WaveModifier is not null-checked here, unlike gridLineRenderer.
		WaveModifier.AllowUpdates = false;
		if(gridLineRenderer != null)
		{
			gridLineRenderer.AllowUpdates = false;
		}
		else
		{
			SFDebug.Log("No gridline updater");
		}
		fieldUpdatesEnabled = false;
	}

	public void CreateFieldWithWidthAndDepth(float width, float depth, SBOffscreenRenderersController offscreenRenderersController, bool isBossLevel, bool isQuickPlay)
	{
        // Passed to every tier check below; true only when the current system location is the
        // final system.
        bool evaluateBossTrigger = (SBDataModelController.SharedInstance.CurrentSystemLocation().SystemLocationType == SBGalaxyLocationType.FinalSystem); 

		float resScalar = 1f;

		// Grid points per world unit, from 5 on the highest listed tier down to 1; a device below
		// every listed tier keeps this default of 1.
		float uniformResScalar = 1f;
        // create larger field resolution for higher end devices
		if(SBPerformanceSettings.PerformanceTierIsEqualOrGreaterThan(SBDevicePerformanceTier.iPhone6_GenOrEquiv, evaluateBossTrigger))
		{
			uniformResScalar = 5f;
		}
		else if(SBPerformanceSettings.PerformanceTierIsEqualOrGreaterThan(SBDevicePerformanceTier.iPhone5S_GenOrEquiv, evaluateBossTrigger))
		{
			uniformResScalar = 4f;
		}
		else if(SBPerformanceSettings.PerformanceTierIsEqualOrGreaterThan(SBDevicePerformanceTier.iPhone5_GenOrEquiv, evaluateBossTrigger))
		{
			uniformResScalar = 3f;
		}
		else if(SBPerformanceSettings.PerformanceTierIsEqualOrGreaterThan(SBDevicePerformanceTier.iPhone4S_GenOrEquiv, evaluateBossTrigger))
		{
			uniformResScalar = 2f;
		}
        else if(SBPerformanceSettings.PerformanceTierIsEqualOrGreaterThan(SBDevicePerformanceTier.iPhone4_GenOrEquiv, evaluateBossTrigger))
		{
			uniformResScalar = 1f;
		}

		float loudModifierResScalar = uniformResScalar * resScalar;

		// Example: a 10 by 16 field at scalar 4 gives 40 by 64 grid points; the int cast drops
		// fractions.
		int gridPointX = (int)(width * loudModifierResScalar);
		int gridPointY = (int)(depth * loudModifierResScalar);
		WaveModifier.CreatePlaneMesh(width, depth, gridPointX, gridPointY);

		// main grid setup
		WaveModifier.Initialize();
		// The main grid is added after Initialize, with twice the first argument the shockwave
		// grid gets and the same other parameters.
		mainGridInfo = WaveModifier.AddNewWaveGridWithGridPointResolution(2.0f*resScalar, 0.1f, 0.96875f, resScalar);

        // Uses the same tier threshold that yields a scalar of 4 or more.
        bool evaluateForShockwaveGridAdd = SBPerformanceSettings.PerformanceTierIsEqualOrGreaterThan(SBDevicePerformanceTier.iPhone5S_GenOrEquiv, evaluateBossTrigger);
        if(evaluateForShockwaveGridAdd)
        {
            // add sub layer for sharper responsiveness to ball hits
		    shockwaveGridInfo = WaveModifier.AddNewWaveGridWithGridPointResolution(1.0f*resScalar, 0.1f, 0.96875f, resScalar);
        }
        else
        {
            // Aliasing keeps every shockwave call valid on lower tiers without null checks.
            shockwaveGridInfo = mainGridInfo;
        }

        // Reflections are set up with the same grid point counts the mesh was built with.
        ReflectionsEffectController.SetupForFieldSize(width, depth, gridPointX, gridPointY, isBossLevel, isQuickPlay, offscreenRenderersController);
        // Resizes the occluder box to the field footprint and keeps its height.
        FlareOccluderCollider.size = new Vector3(width, FlareOccluderCollider.size.y, depth);
	}

	/// <summary>
	/// Builds a row-major height array that rises toward the left, right and high-y edges. Each
	/// side band is 15% of the width wide and ramps linearly from 0 at its inner edge to 1 at the
	/// border. The high-y band's fraction is scaled by width/height, so it is about as many
	/// vertices thick as the side bands. Needs at least two vertices per side for the percent
	/// divisions.
	/// </summary>
	float[] NewStaticBackgroundGrid(int vertexWidth, int vertexHeight)
	{
		float[] gridValues = new float[vertexWidth*vertexHeight];
		for(int i = 0; i < gridValues.Length; ++i)
		{
			int x = i % vertexWidth;
			int y = i / vertexWidth;
			float xPercent = (float)x/(float)(vertexWidth - 1);
			float yPercent = (float)y/(float)(vertexHeight - 1);

			float xOffsetPercent = 0.15f;
			float yOffsetPercent = xOffsetPercent * ((float)vertexWidth/(float)vertexHeight);

			float powerMod = 1f;
			int curveEaser = 1;

			float gridVal_X = 0f;
			float gridVal_Y = 0f;

			if(xPercent <= xOffsetPercent)
			{
				float xdistPercent = 1f - xPercent/xOffsetPercent;
				gridVal_X = SFMath.Pow(powerMod * xdistPercent, curveEaser);
			}
			else if(xPercent >= (1f-xOffsetPercent))
			{
				float xdistPercent = 1f - (1f-xPercent)/xOffsetPercent;
				gridVal_X = SFMath.Pow(powerMod * xdistPercent, curveEaser);
			}

			if(yPercent >= (1f-yOffsetPercent))
			{
				float ydistPercent = 1f - (1f-yPercent)/yOffsetPercent;
				gridVal_Y = SFMath.Pow(powerMod * ydistPercent, curveEaser);
			}

			// Side bands also fade in over the first 15% of y, so they taper to zero at row 0.
			if(yPercent < xOffsetPercent)
			{
				gridVal_X *= Mathf.Pow(yPercent/xOffsetPercent, curveEaser);
			}


			// subtract intersecting waves
			if(gridVal_X > 0f && gridVal_Y > 0f)
			{
				// Where bands overlap, each value is damped by the other; the larger is kept, then
				// squared and scaled by 1/8. Example: width 21, x=1, mid-field gives 0.667,
				// squared 0.444, final 0.056; the maximum is 0.125.
				float previousGridVal_X = gridVal_X;
				gridVal_X = gridVal_X * (1f - gridVal_Y);
				gridVal_Y = gridVal_Y * (1f - previousGridVal_X);
			}

			// take higher val
			gridValues[i] = gridVal_X > gridVal_Y ? gridVal_X : gridVal_Y;

			// power
			gridValues[i] = Mathf.Pow(gridValues[i], 2f) * 0.125f;

		}
		return gridValues;
	}

	public Vector2 WaveGridPositionForGameAreaPosition(Vector3 gameAreaPosition)
	{
		// Drops height: world x stays grid x, world z becomes grid y.
		return new Vector2(gameAreaPosition.x, gameAreaPosition.z);
	}

	public Vector2 WaveGridPositionForGameplayObject(SBGameplayObjectController gameplayObject)
	{
		if(gameplayObject == null)
		{
			// A null object maps to the grid origin.
			return Vector2.zero;
		}

		Vector2 gameAreaFlatPos = gameplayObject.GameAreaFlatPosition();

		return gameAreaFlatPos;
	}

	public void AddCircularImpressionForObjectWithRadiusAndDepth(SBGameplayObjectController gameplayObj, float radius, float depth)
	{
		if(gameplayObj == null)
		{
			SFDebug.LogWarning("null gameplayObj in AddCircularImpressionForObjectWithRadiusAndDepth");
			return;
		}

		// Depth is scaled by frame time, so per-frame calls build depth per second rather than per
		// frame.
		WaveModifier.CreateRippleOnGrid(mainGridInfo, SFWaveRippleType.HemiSphere, WaveGridPositionForGameplayObject(gameplayObj), radius, depth*SFTime.gameplayDeltaTime, true);
	}

	public void AddCircularImpressionAtPositionWithRadiusAndDepth(Vector2 gridPos, float radius, float depth)
	{
		WaveModifier.CreateRippleOnGrid(shockwaveGridInfo, SFWaveRippleType.HemiSphere, gridPos, radius, depth*SFTime.gameplayDeltaTime, true);
	}

	public void AddFullCircularImpressionAtPositionWithRadiusAndDepth(Vector2 gridPos, float radius, float depth)
	{
		// Depth is not scaled by frame time here, so a single call applies the full depth at once.
		WaveModifier.CreateRippleOnGrid(shockwaveGridInfo, SFWaveRippleType.HemiSphere, gridPos, radius, depth, true);
	}

	public void AddExplosionAtPositionWithRadiusAndDepth(Vector2 pos, float radius, float depth, bool includeSubLayer = true) 
	{
		WaveModifier.CreateRippleOnGrid(mainGridInfo, SFWaveRippleType.Cone, pos, radius, depth, true);
		if(includeSubLayer)
		{
			// Sub-layer cone with half the radius and four times the depth, e.g. 1.5 and 0.3
			// become 0.75 and 1.2.
			WaveModifier.CreateRippleOnGrid(shockwaveGridInfo, SFWaveRippleType.Cone, pos, radius/2f, depth*4f, true);
		}
	}

	public void AddCapsuleImpressionBetweenPoints(Vector2 startPos, Vector2 endPos, float radius, float depth, int resolutionScalar = 1)
	{
		float dist = Vector3.Distance(startPos, endPos);
		// One stamp per world unit plus one, times resolutionScalar; the loop runs numFields+1
		// times to include both ends. Example: distance 2.5, scalar 1 gives 3, stamped at
		// fractions 0, 1/3, 2/3 and 1 of the way.
		int numFields = (int)(dist*1f) + 1;
		numFields *= resolutionScalar;

		Vector2 offset = endPos - startPos;
		for(int i = 0; i < numFields+1; ++i)
		{
			float percent = (float)i/(float)numFields;
			Vector2 centerPossibleFieldPos = startPos + offset*percent;

			WaveModifier.CreateRippleOnGrid(mainGridInfo, SFWaveRippleType.HemiSphere, centerPossibleFieldPos, radius, depth, false);
		}
	}

	public void AddImpressionForBlackHole(SBGravityPointAnomalyController blackHole)
	{
		Vector2 gridPos = WaveGridPositionForGameplayObject(blackHole);
		float anomalyRadius = blackHole.EffectiveGravitationRadius;
		// Shrinks the radius by 1.5 plus a term rising from 0 to 1 as the anomaly radius goes from
		// 1.75 to 4. Radius 3 gives about 0.944; radii under 1.6 fall below 0.1 and make no
		// ripple.
		float paddleSizeCalcRadius = anomalyRadius - 1.5f - Mathf.Lerp(0f, 1f, Mathf.InverseLerp(1.75f, 4f, anomalyRadius));

		if(paddleSizeCalcRadius >= 0.1f)
		{
			WaveModifier.CreateRippleOnGrid(mainGridInfo, SFWaveRippleType.HemiSphere, gridPos, paddleSizeCalcRadius, 1.5f*12f*SFTime.gameplayDeltaTime, true);
		}
	}

	public void AddImpressionForBallController(SBBallController ballController)
	{
		AddCircularImpressionForObjectWithRadiusAndDepth(ballController, 0.5f, 1.2f);
	}

	public void AddImpresionForCannonShot(SBCannonShotController cannonShot)
	{
		AddCircularImpressionForObjectWithRadiusAndDepth(cannonShot, 0.5f, 3f);
	}

	public void AddImpresionForMovingMissile(SBMissileShotController missileShot)
	{
		AddCircularImpressionForObjectWithRadiusAndDepth(missileShot, 2.6f, 1.2f);
	}

	public void AddNoiseRandomizationEffect(Vector2 pos, float fieldBoilingStrength = 3, float fieldBoilingSize = 2.5f, float fieldPointsPerSecond = 100)
	{
		// Expected points this frame; the fraction becomes one extra point with that probability.
		// At 100 per second and 0.016 s, that is 1.6: one point, plus a second point in about 60%
		// of frames.
		float pointsVal = fieldPointsPerSecond*SFTime.gameplayDeltaTime;
		int reps = (int) pointsVal;
		if(SFMath.Random0to1() < (pointsVal - (float)reps))
		{
			reps++;
		}
		for(int i = 0; i < reps; ++i)
		{
			// Magnitude is between half and full strength with a random sign; each point is offset
			// by RandomNegToPos(fieldBoilingSize) on both axes around pos.
			float depthOffset = SFMath.RandomWithinRange(fieldBoilingStrength/2f, fieldBoilingStrength) * SFMath.Random1OrNeg1();
			AddPointDepth(new Vector2(SFMath.RandomNegToPos(fieldBoilingSize), SFMath.RandomNegToPos(fieldBoilingSize)) + pos, depthOffset);
		}
	}

	public void AddImpressionForBlockExploding(SBBlockController blockController)
	{
        Vector2 gridPos = WaveGridPositionForGameplayObject(blockController);
        AddExplosionAtPositionWithRadiusAndDepth(gridPos, 1.5f, 0.3f);
	}

	public void AddImpressionForMissileLaunch(SBMissileShotController missileShot)
	{
		Vector2 gridPos = WaveGridPositionForGameplayObject(missileShot);
		WaveModifier.CreateRippleOnGrid(shockwaveGridInfo, SFWaveRippleType.Cone, gridPos, 1f*tempRadiusScalar, 0.4f*tempDepthScalar, true);
	}

	public void AddImpressionForNewBallSpawn(SBBallController newBallController)
	{
		Vector2 gridPos = WaveGridPositionForGameplayObject(newBallController);
		// Spawn uses only the main grid cone, with no sub-layer.
		AddExplosionAtPositionWithRadiusAndDepth(gridPos, 0.5f, 0.5f, false);
	}

	public void AddImpressionForMissedBall(SBGameplayObjectController explosionSource)
	{
		Vector2 gridPos = WaveGridPositionForGameplayObject(explosionSource);

		// Keeps the ripple from sitting more than one unit past the field's low edge: fieldDepth
		// 20 gives a border of -11, so a ball at -14 ripples at -11.
		float bottomBorder = -explosionSource.GameplayContext.GameAreaController.FieldDepth/2f - 1f;
		if(gridPos.y < bottomBorder)
		{
			gridPos.y = bottomBorder;
		}

		WaveModifier.CreateRippleOnGrid(shockwaveGridInfo, SFWaveRippleType.Cone, gridPos, 1.5f, 5f, true);
	}

	public void AddImpressionForMissedBallAtPoint(Vector3 gameAreaPosition, float fieldDepth)
	{
		Vector2 gridPos = WaveGridPositionForGameAreaPosition(gameAreaPosition);

		float bottomBorder = -fieldDepth/2f - 1f;
		if(gridPos.y < bottomBorder)
		{
			gridPos.y = bottomBorder;
		}

		WaveModifier.CreateRippleOnGrid(shockwaveGridInfo, SFWaveRippleType.Cone, gridPos, 1.5f, 5f, true);
	}

	public void PaddleMovedToPosition(SBPaddleController paddleController, float newPosValue)
	{
		// Ripples only when the average move magnitude exceeds 0.02; strength scales with where
		// that average falls between 0.01 and 0.04, and with frame time.
		float lastMoveDeltaAverage = Mathf.Abs(paddleController.SpaceShipController.LastPositionDeltaAverage);

		if(lastMoveDeltaAverage > 0.02f)
		{
			float impressionScalarPercent = SFMath.PercentageOfValueBetweenValues(lastMoveDeltaAverage, 0.01f, 0.04f, true);
			Vector2 movingRippleCenter = paddleController.GameAreaFlatPosition() + new Vector2(0f, 0f);
			WaveModifier.CreateRippleOnGrid(mainGridInfo, 
											SFWaveRippleType.HemiSphere, 
											movingRippleCenter, 
											1f, 
											1.5f*impressionScalarPercent*SFTime.gameplayDeltaTime, 
											true);
		}

	}

	public void ApplyConcavityOfStrength(float concavityStength, float concavityWidth)
	{
		Vector2 gridPos = Vector2.zero;
		// Always centered on the grid origin, with depth per second scaled by frame time.
		WaveModifier.CreateRippleOnGrid(mainGridInfo, SFWaveRippleType.HemiSphere, gridPos, concavityWidth, concavityStength*2f*SFTime.gameplayDeltaTime, true);
	}

	public void AddPointDepth(Vector2 pos, float depth)
	{
		WaveModifier.CreatePointDepthOnGrid(mainGridInfo, pos, depth, true);
	}

	public void GenerateRandomizationNoiseEffect(float strength = 3)
	{
		// Writes RandomNeg1to1() times strength straight into every main grid cell, bypassing the
		// ripple shapes.
		for(int x = 0; x < mainGridInfo.WaveGrid.Width; ++x)
		{
			for(int y = 0; y < mainGridInfo.WaveGrid.Height; ++y)
			{
				mainGridInfo.WaveGrid.AddValueToXY(SFMath.RandomNeg1to1() * strength, x, y);
			}
		}
	}
}
