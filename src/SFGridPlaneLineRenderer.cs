/*
 * Draws a mesh's wireframe as one continuous Vectrosity line that follows the mesh's triangle
 * index order, with each segment's alpha set from vertex height. Setup happens lazily on the first
 * WaveModifierDidUpdateVertices call. Each call copies the vertices into the line points lifted by
 * VerticalShift, colours every segment, then pushes all colours to the line at once.
 */
using UnityEngine;
using Vectrosity;

public class SFGridPlaneLineRenderer : MonoBehaviour {
	public VectorLine Line;
	public Material LineMatieral;
	public Vector3[] LinePoints;
	public Color[] LineColors;
	public Color32[] LineColors32;

	private Color32 baseColor32;

	private float[] valueOffsetGrid;
	public float valueOffsetGridScalar;

	private bool hasInitialized;

	public float AlphaFactor = 1f;
	public float MaxAlpha = 1f;
	public bool AllowUpdates { get; set; }

	public float VerticalShift = 0.1f;

	private int[] meshTriangles;

	public Color BaseColor = new Color(0.35f,0.75f,1f,1f);


	// Use this for initialization
	void Start () {
		SetBaseColor(this.BaseColor);
	}

	public void SetBaseColor(Color color){
		BaseColor = color;
		// Each channel is scaled to 0-255 and truncated, so 0.35 becomes 89.
		baseColor32 = new Color32((byte)(color.r * 255), (byte)(color.g * 255), (byte)(color.b * 255), (byte)(color.a * 255));
	}

	private void Initialize(){
		Mesh mesh = GetComponent<MeshFilter>().mesh;

		// Meshes with 32000 or more triangle indices disable the renderer and block later updates.
		if (mesh.triangles.Length >= 32000) {
			SFDebug.LogWarning("Too many verticies to render ripple lines, disabling...");
			this.enabled = false;
			this.AllowUpdates = false;
			return;
		}

		// One point per triangle index; consecutive points form segments, so there is one colour
		// per segment and two Color32 entries per segment.
		LinePoints = new Vector3[mesh.triangles.Length];
		LineColors = new Color[LinePoints.Length - 1];
		Line = new VectorLine("MeshLine", LinePoints, LineColors, LineMatieral, 1f, LineType.Continuous);
		LineColors32 = new Color32[LineColors.Length*2];

		Line.Draw3DAuto(transform);
		Line.vectorObject.transform.parent = transform;

		this.meshTriangles = mesh.triangles;

		hasInitialized = true;
	}


	public void SetValueOffsetGrid(float[] valOffsetGrd){
		if (valueOffsetGrid != null) {
			SFDebug.Log("Warning, value grid already set");
		}

		valueOffsetGrid = valOffsetGrd;
	}

	public void WaveModifierDidUpdateVertices(Vector3[] vertices, int vertexWidth, int vertexHeight){
		if (!AllowUpdates) {
			return;
		}

		if (!hasInitialized) {
			Initialize();
			if (!AllowUpdates) {
				return; // Line too long, disallowed
			}
		}

		Debug.Log("ahhh" + Time.frameCount);

		for (int i = 0; i < LinePoints.Length; i++) {
			int verticeIndex = this.meshTriangles[i];

			Vector3 vertexCopy = vertices[verticeIndex];
			vertexCopy.y += VerticalShift;
			LinePoints[i] = vertexCopy;

			if (i != LinePoints.Length - 1) {
				bool isNewLine = false;
				// Segments spanning more than 5 units are made fully transparent, so the
				// continuous line looks broken there.
				if (Vector3.Distance(vertices[verticeIndex], vertices[this.meshTriangles[i+1]]) > 5) {
					isNewLine = true;
				}

				int colorIndex = i*2;
				if (isNewLine) {
					LineColors32[colorIndex] = new Color32(0, 0,0,0);
				} else {

					float heightVal = (vertexCopy.y - VerticalShift);

					if (valueOffsetGrid != null && valueOffsetGridScalar > 0) {
						// The offset grid is indexed by vertex, so it needs one value per mesh
						// vertex; it applies only when the scalar is positive.
						heightVal += valueOffsetGrid[verticeIndex] * this.valueOffsetGridScalar;
					}

					LineColors32[colorIndex] = baseColor32;
					// Alpha is |height * AlphaFactor| capped at MaxAlpha; height 0.2 with
					// AlphaFactor 2 gives 0.4, stored as 102.
					float newAlpha = Mathf.Abs(heightVal*AlphaFactor);
					LineColors32[colorIndex].a = (byte)(((newAlpha > MaxAlpha) ? MaxAlpha : newAlpha)*255);
				}

				LineColors32[colorIndex + 1] = LineColors32[colorIndex];
			}
		}

		Line.SetColorsUnity4WithInternalStructure(LineColors32);
	}

	void OnDisable(){
		if (Line != null) {
			Line.StopDrawing3DAuto();
		}
	}
}
