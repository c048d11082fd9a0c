/*
 * Draws an electric arc between two transforms as Vectrosity lines. CreateNewArcEffect stores the
 * end transforms and builds a main line plus a wider reflection line from the main line's points.
 * Each Update then recomputes the main line's points on a curved bump lifted along world up, with
 * random jitter at each inner point. Update does nothing while either transform is missing, and
 * WillBeDestroyed destroys both lines.
 */
using UnityEngine;
using Vectrosity;

public class SBElectroArcEffectController : MonoBehaviour
{
    private VectorLine electroVectorLine;
    private VectorLine electroVectorLineRelection;

    private float lineWidth = 12f;
    private float relfectionLineWidthScalar = 1.5f;
    private float segmentRandomness = 0.44f;

	private float circleScalar = 1f;

    public Transform StartFromTransform { get; private set; }
    public Transform EndToTransform { get; private set; }
    private Vector3 StartPosition { get { return StartFromTransform.position; } }
    private Vector3 EndPosition { get { return EndToTransform.position; } }

    public void CreateNewArcEffect(Transform start, Transform end, int numPoints, float height)
    {
        StartFromTransform = start;
        EndToTransform = end;
        circleScalar = height;

        // The transforms are stored before this check. With fewer than 2 points no lines are
        // built, and UpdateArcEffect returns early because the lines are null.
        if (!SFDebug.Assert(numPoints > 1, "numPoints less than one"))
            return;
        
        Vector3[] initialArray = new Vector3[numPoints];
        electroVectorLine = new VectorLine("ElectroPath", initialArray, SBObjectCache.SharedInstance.MaterialForElectroEffect(), lineWidth, LineType.Continuous, Joins.Weld);
        electroVectorLine.Draw3DAuto(transform);
        electroVectorLine.vectorObject.transform.parent = VectorLine.lineManager.transform;

        // Built from the main line's point array and drawn 1.5 times as wide as the main line.
        electroVectorLineRelection = new VectorLine("ElectroPathReflection", electroVectorLine.points3, SBObjectCache.SharedInstance.MaterialForElectroEffectReflection(), lineWidth * relfectionLineWidthScalar, LineType.Continuous, Joins.Weld);
        electroVectorLineRelection.Draw3DAuto(transform);
        electroVectorLineRelection.vectorObject.layer = 15;
        electroVectorLineRelection.vectorObject.transform.parent = VectorLine.lineManager.transform;
    }

    #region Unity Events

    void Update()
    {
        if (StartFromTransform != null && EndToTransform != null)
        {
            UpdateArcEffect();
        }
    }
    #endregion

    #region Helpers
    void UpdateArcEffect()
    {
        if (electroVectorLine == null || electroVectorLineRelection == null)
            return;

        // The step between consecutive points: 5 points over 8 units gives 2 units per step.
        Vector3 directionVector = (EndPosition - StartPosition) / (electroVectorLine.points3.Length - 1);
        float distanceBetweenPoints = directionVector.magnitude;
        float radius = Vector3.Distance(StartPosition, EndPosition) / 2f;

        electroVectorLine.points3[0] = StartPosition;
        // The two end points sit exactly on the transforms; only inner points are curved and
        // jittered.
        electroVectorLine.points3[electroVectorLine.points3.Length - 1] = EndPosition;

        Vector3 curveTopAxis = new Vector3(0, 1, 0);

        for (int i = 1; i < electroVectorLine.points3.Length - 1; i++)
        {
            electroVectorLine.points3[i] = StartPosition + directionVector * i;
            // Signed distance of this point from the arc's midpoint; with 8 units and 5 points, i
            // = 1 gives 2 - 4 = -2.
            float distanceOfCurrentPointToCenter = distanceBetweenPoints * i - radius;
            // Lift is sqrt(r² - d²) * circleScalar / r, so it equals circleScalar at the midpoint
            // and falls to 0 at the ends. With r = 4 and d = -2 it is about 0.87 * circleScalar.
            electroVectorLine.points3[i] += (curveTopAxis * (Mathf.Sqrt(radius * radius - distanceOfCurrentPointToCenter * distanceOfCurrentPointToCenter) * circleScalar * (1 / radius)));
            // Jitter of length distanceBetweenPoints * 0.44 in a random direction, re-rolled every
            // frame so the arc flickers.
            electroVectorLine.points3[i] += Random.onUnitSphere * distanceBetweenPoints * segmentRandomness;
        }
    }
    #endregion

    #region SBElectroArcEffectController
    public void WillBeDestroyed()
    {
        VectorLine.Destroy(ref electroVectorLine);
        VectorLine.Destroy(ref electroVectorLineRelection);
    }
    #endregion
}
