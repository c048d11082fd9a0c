/*
 * Holds four corner colours and writes them as vertex colours to this object's MeshFilter mesh.
 * The named corner properties, the blend helpers and the alpha and RGB helpers all end in
 * SetGradientColors. That method stores the array and assigns the mesh colours, fetching the mesh
 * lazily. In continuous mode Update rewrites the colours every frame and can first force all four
 * to SingleColor.
 */
using UnityEngine;

public class SFVertexGradientColorController : MonoBehaviour {
	Mesh quadMesh;

	[SerializeField]
	Color[] gradientColors = new Color[] {Color.red, Color.blue, Color.green, Color.yellow};

	public bool updateContinuously = false;
	public bool lockToSingleColor = false;
	public Color SingleColor = Color.clear;

	public Color LowerLeftColor {
		get {
			return ColorForIndex(0);
		}
		set {
			SetColorForIndex(value, 0);
		}
	}

	public Color UpperRightColor {
		get {
			return ColorForIndex(1);
		}
		set {
			SetColorForIndex(value, 1);
		}
	}

	public Color LowerRightColor {
		get {
			return ColorForIndex(2);
		}
		set {
			SetColorForIndex(value, 2);
		}
	}

	public Color UpperLeftColor {
		get {
			return ColorForIndex(3);
		}
		set {
			SetColorForIndex(value, 3);
		}
	}

	public Color[] GradientColors {
		get { return gradientColors; }
	}

	Color ColorForIndex(int index) {
		return gradientColors[index];
	}
	/// <summary>
	/// Each single-corner set re-uploads the whole array to the mesh straight away.
	/// </summary>
	void SetColorForIndex(Color c, int index) {
		gradientColors[index] = c;
		SetGradientColors(gradientColors);
	}

	void Start () {
		if (!updateContinuously) {
			UpdateColorsToMesh ();
		}
	}

	void Update() {
		if (updateContinuously) {
			if (lockToSingleColor) {
				for (int i = 0; i < 4; i++) {
					gradientColors[i] = SingleColor;
				}
			}
			UpdateColorsToMesh();
		}
	}

	public Color[] GetGradientColors() {
		return gradientColors;
	}

	/// <summary>
	/// Without copyIn the caller's array becomes the stored array, so later edits to it change
	/// gradientColors; with copyIn only the first four entries are copied. Either way the mesh
	/// receives the caller's array.
	/// </summary>
	public void SetGradientColors(Color[] colors, bool copyIn = false)
	{
		if (copyIn) {
			if (gradientColors == null) {
				gradientColors = new Color[4];
			}
			for (int i = 0; i < 4; i++) {
				gradientColors[i] = colors[i];
			}
		} else {
			gradientColors = colors;
		}

		if (quadMesh == null) {
			// The mesh is cached on the first call, so the MeshFilter must exist by then.
			quadMesh = GetComponent<MeshFilter>().mesh;
		}
		quadMesh.colors = colors;
	}

	/// <summary>
	/// Set a single color or multiple colors and lerp them
	/// </summary>
	public void SetGradientColorsLerped(float percentage, Color[] startColors, Color endColor, params int[] indexes) {
		// Cloning leaves startColors unchanged; indexes out of range are skipped. At 0.5 from red
		// to blue, a selected corner becomes (0.5, 0, 0.5, 1).
		Color[] targetColorsArr = (Color[])startColors.Clone();

		for (int i = 0; i < indexes.Length; i++) {
			int index = indexes[i];
			if (index < 0 || index >= targetColorsArr.Length) {
				continue;
			}

			targetColorsArr[index] = Color.Lerp (targetColorsArr[index], endColor, percentage);
		}

		SetGradientColors(targetColorsArr);
	}

	public void SetGradientColorsLerped(Color[] colorsStart, Color[] colorsEnd, float percentage, Color[] outputColors = null) {
		// A supplied array is reused only if it has exactly four entries; the loop length comes
		// from gradientColors, so both input arrays need at least that many entries.
		if ((outputColors == null) || (outputColors != null && outputColors.Length != 4)) {
			outputColors = new Color[4];
		}

		for (int i = 0; i < gradientColors.Length; i++) {
			outputColors[i] = Color.Lerp (colorsStart[i], colorsEnd[i], percentage);
		}

		SetGradientColors(outputColors);
	}

	public void SetGradientColorsToRGB(Color rgbColor) {
		// Only RGB is replaced, so each corner keeps its own alpha.
		for (int i = 0; i < gradientColors.Length; i++) {
			gradientColors[i].r = rgbColor.r;
			gradientColors[i].g = rgbColor.g;
			gradientColors[i].b = rgbColor.b;
		}

		SetGradientColors(gradientColors);
	}

	public void SetGradientColorsToRGBA(Color rgbaColor) {
		for (int i = 0; i < gradientColors.Length; i++) {
			gradientColors[i] = rgbaColor;
		}

		SetGradientColors(gradientColors);
	}

	public void ScaleAlphaValues(float alphaScalar) {
		for (int i = 0; i < gradientColors.Length; i++) {
			// Multiplies rather than sets: an alpha of 0.8 scaled by 0.5 becomes 0.4.
			gradientColors[i].a = gradientColors[i].a * alphaScalar;
		}

		SetGradientColors(gradientColors);
	}

	public void SetGradientColorsToMaxAlpha() {
		for (int i = 0; i < gradientColors.Length; i++) {
			gradientColors[i].a = 1f;
		}

		SetGradientColors(gradientColors);
	}

	[ContextMenu("Update Colors To Mesh")]
	public void UpdateColorsToMesh() {
		SetGradientColors(gradientColors);
	}

	[ContextMenu("Print Colors")]
	public void PrintColors() {
		// The labels read the same indexed corners as the properties.
		SFDebug.Log ("[ul:" + UpperLeftColor + "][ur:" + UpperRightColor + "]\n[ll:" + LowerLeftColor + "][lr:" + LowerRightColor + "]" );
		SFDebug.Log ("array: " + gradientColors);
	}
}
