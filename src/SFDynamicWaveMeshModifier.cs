/*
 * Drives the Y height of a 2D grid mesh from one or more wave ripple grids, an optional static
 * background height grid and an edge-to-centre concavity term. Once Initialize has run and
 * AllowUpdates is set, each Update first stamps any queued gradual ripples, then steps every
 * ripple grid by the gameplay delta, then rewrites the mesh vertices and hands them to
 * waveMeshDelegate. Callers get an SFWaveRippleGridInfo back from
 * AddNewWaveGridWithGridPointResolution and pass it to the Create methods, which convert
 * mesh-local positions into that grid's point coordinates. Each ripple grid is padded by an edge
 * buffer on every side, and the mesh samples only the inner region.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using System.Collections.Generic;

/// <summary>
/// A ripple that is re-applied additively on every update until DurationLeft runs out, so its depth
/// builds up over time instead of landing at once.
/// </summary>
public class SFWaveMeshGradualEffect{
	public SFWaveRippleGridInfo GridInfo;
	public float DurationLeft;
	public SFWaveRippleType RippleType;
	public Vector2 Position;
	public float Radius;
	/// <summary>
	/// Depth in mesh-local units per second; each update applies this times the seconds it actually
	/// consumed.
	/// </summary>
	public float DepthPerSecond;
}

/// <summary>
/// Ties a ripple grid to the mapping between mesh vertices and grid points.
/// </summary>
public class SFWaveRippleGridInfo{
	public SFWaveRippleGrid WaveGrid;
	/// <summary>
	/// Extra grid points padded on each side of the grid; vertex sampling and position mapping both
	/// start at this offset in X and Y.
	/// </summary>
	public int EdgeBufferVertexes;
	/// <summary>
	/// Grid points per mesh vertex along each axis; with 5, vertex column 3 samples grid column 15
	/// plus the buffer.
	/// </summary>
	public float GridPointsPerVertex;
}

// Should probably not kept as monobehaviour, but moved to a more general wave renderer

public class SFDynamicWaveMeshModifier : MonoBehaviour {
	// Mesh is assumed 2D, X on left to right, and Z on up to down. Mesh should be setup to only have a Y value
	public int MeshVertexWidth;
	/// <summary>
	/// Vertex index i is read as column i % MeshVertexWidth and row i / MeshVertexWidth, so these
	/// counts must match the mesh's row-major vertex layout.
	/// </summary>
	public int MeshVertexHeight;

	// At the moment these are actually in terms of local spaces, not world, because raycast seemed to require local space...
	public float MeshWorldWidth;
	/// <summary>
	/// Filled in by Initialize from the mesh bounds and used to convert positions, radii and depths
	/// into grid units.
	/// </summary>
	public float MeshWorldHeight;

	public bool AutoInitialize;
	private bool hasInitialized;

	public List<SFWaveRippleGridInfo> WaveGridInfos { get; private set; }
	public bool AllowUpdates { get; set; }
	public float ConcavityStrength;

	/// <summary>
	/// One height value per mesh vertex, in the same order as the vertices.
	/// </summary>
	private float[] staticBackgroundGrid;

	private List<SFWaveMeshGradualEffect> gradualEffects;

	/// <summary>
	/// Read from the mesh once and reused on every update; only Y is rewritten, so X and Z keep
	/// their original values.
	/// </summary>
	private Vector3[] previousMeshVerts;
	/// <summary>
	/// Array copy of WaveGridInfos used inside the per-vertex loop.
	/// </summary>
	private SFWaveRippleGridInfo[] waveGridInfosArrayCached;

	public SFDynamicWaveMeshModifierDelegate waveMeshDelegate { get; set; }


	// Use this for initialization
	void Start () {
		if (AutoInitialize) {
			Initialize();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (!hasInitialized || !AllowUpdates) {
			return;
		}


		// Gradual effects stamp their ripples before the grids step, so this frame's addition is
		// propagated in the same frame.
		UpdateGradualEffects();

		if (WaveGridInfos == null) {
			Debug.LogWarning ("this.WaveGridInfos == null");
			return;
		}

		for (int i = 0; i < WaveGridInfos.Count; ++i ) {
			WaveGridInfos[i].WaveGrid.UpdateWithTimeDelta(SFTime.gameplayDeltaTime);
		}


		UpdateMeshToRippleGrid();
	}

	/// <summary>
	/// Must run before any grid is added, because it creates WaveGridInfos; with AutoInitialize it
	/// also builds a default plane mesh and one default ripple grid.
	/// </summary>
	public void Initialize(){

		if (AutoInitialize) {
			if (MeshVertexWidth == 0 || MeshVertexHeight == 0) {
				// A zero in either dimension falls back to a 100 by 100 vertex plane.
				MeshVertexWidth = MeshVertexHeight = 100;
			}

			CreatePlaneMesh(10, 10, MeshVertexWidth, MeshVertexHeight);
		}

		Mesh mesh = GetComponent<MeshFilter>() != null ? GetComponent<MeshFilter>().mesh : null;
		if (mesh != null) {
			// The vertices are rewritten on every update, so the mesh is marked dynamic.
			mesh.MarkDynamic();

			// Extents are half sizes, so extents of 5 give a width of 10 in local units.
			MeshWorldWidth = mesh.bounds.extents.x * 2;
			MeshWorldHeight = mesh.bounds.extents.z * 2;
		} else {
			// Without a mesh there is nothing to deform, so the component disables itself and
			// stays uninitialized.
			SFDebug.Assert(false, "Need to have a mesh on gameobject");
			this.enabled = false;
			return;
		}


		WaveGridInfos = new List<SFWaveRippleGridInfo>();

		// Set before the default grid is added, so Update runs as soon as AllowUpdates is also
		// true.
		hasInitialized = true;


		if (AutoInitialize) {
			AddNewWaveGridWithGridPointResolution (5f, 0.1f, SFWaveRippleGrid.DefaultWaveDampening, 1f);
		}
	}

	public void CreatePlaneMesh(float width, float height, int widthSegments, int heightSegments){
		SFDebug.Assert(GetComponent<MeshFilter>() == null, "Can't add plane mesh with mesh filter already on object");
		
		MeshVertexWidth = widthSegments;
		MeshVertexHeight = heightSegments;
		MeshFilter f = this.gameObject.AddComponent<MeshFilter>();
		// The helper is given one less than each vertex count, while the vertex counts themselves
		// are kept for indexing.
		f.mesh = SFGeometryMeshCreator.CreatePlane(width, height, MeshVertexWidth-1, MeshVertexHeight-1);

	}
	
	// Returns the grid info you should pass into other functions so they can target individual grids
	public SFWaveRippleGridInfo AddNewWaveGridWithGridPointResolution(float gridPointResolution, float edgeBufferPercentage, float dampening, float timeScale){	
		// Grid size is the mesh vertex counts times gridPointResolution plus the buffer on both
		// sides. With a 100-wide mesh, resolution 5 and edgeBufferPercentage 0.1, the buffer is
		// (int)(100 * 0.1 * 5) = 50 points and the grid is 500 + 100 = 600 points wide. The buffer
		// comes from the width alone and is applied to both axes.
		SFDebug.Assert(this.WaveGridInfos != null, "SFWavegridmodifier uninitialized");

		SFWaveRippleGridInfo info = new SFWaveRippleGridInfo();
		info.GridPointsPerVertex = gridPointResolution;
		info.EdgeBufferVertexes = (int)(MeshVertexWidth * edgeBufferPercentage * gridPointResolution);
		info.WaveGrid = new SFWaveRippleGrid((int) (MeshVertexWidth*gridPointResolution) + info.EdgeBufferVertexes*2, (int) (MeshVertexHeight*gridPointResolution) + info.EdgeBufferVertexes*2);
		info.WaveGrid.Dampening = dampening;
		info.WaveGrid.TimeScalar = timeScale;
		
		this.WaveGridInfos.Add(info);

		return info;
	}

	public void AddStaticBackgroundGrid(float[] bgGrid){
		if (this.staticBackgroundGrid != null) {
			SFDebug.LogWarning("Static background grid already set, 2 not supported yet...");
		}
		// The grid is kept only when the Assert call returns true for the size check; a later
		// passing call replaces the earlier grid after the warning.
		if (SFDebug.Assert (bgGrid.Length == MeshVertexWidth * MeshVertexHeight, "incorrect size grid in AddStaticBackgroundGrid")) {
			this.staticBackgroundGrid = bgGrid;
		}

	}

	public void UpdateMeshToRippleGrid(){
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		
		if (this.previousMeshVerts == null) {
			this.previousMeshVerts = mesh.vertices;
		}
		
		// verts is the cached array itself, so the writes below also change previousMeshVerts.
		Vector3[] verts = this.previousMeshVerts;
		
		// The array copy is rebuilt only when the number of grids differs from the cached copy.
		if (waveGridInfosArrayCached == null || (waveGridInfosArrayCached != null && waveGridInfosArrayCached.Length != WaveGridInfos.Count)) {
			this.waveGridInfosArrayCached = WaveGridInfos.ToArray();
		}

		int waveGridCount = this.waveGridInfosArrayCached.Length;
		SFWaveRippleGridInfo[] gridInfosArray = this.waveGridInfosArrayCached;
		
		for( int i = 0; i < verts.Length; i++ ){
			
			float waveDisplacement = 0f;
			
			for (int j = 0; j < waveGridCount; ++j ) {
				
				SFWaveRippleGridInfo gridInfo = gridInfosArray[j];
				
				// Grid values are scaled by the mesh width one grid point covers: a 10-wide mesh
				// with 100 vertices per row at 5 points per vertex gives 10 / 100 / 5 = 0.02.
				float unit = (MeshWorldWidth)/MeshVertexWidth / gridInfo.GridPointsPerVertex;
				// The column is multiplied by the resolution before truncation, while the row uses
				// integer division first; for i = 205 in a 100-wide mesh at resolution 5 with
				// buffer 50, this samples x = 75, y = 60.
				int x = (int) (i % MeshVertexWidth * gridInfo.GridPointsPerVertex) + gridInfo.EdgeBufferVertexes;
				int y = (int) (i / MeshVertexWidth * gridInfo.GridPointsPerVertex) + gridInfo.EdgeBufferVertexes;
				
				waveDisplacement += gridInfo.WaveGrid.SmoothedValueAtXY(x, y) * unit;

			}

			float backgroundModifier = 0f;
			if (this.staticBackgroundGrid != null) {
				float backConcavityPower = 1f;
				float backConcavityStrength = 1f;

				// The background value is squared and scaled by -0.15, so a value of 0.5 lowers
				// the vertex by 0.0375.
				float waveDepth = Mathf.Pow(this.staticBackgroundGrid[i], 2f*backConcavityPower);
				backgroundModifier = waveDepth * -0.15f * backConcavityStrength;
			}

			
			// Add concavity
			float totalConcavityStrength = 0f;
			if (this.ConcavityStrength != 0) {
				int x = i % MeshVertexWidth;
				int y = i / MeshVertexWidth;
				
				// reverse sine wave
				float concavityX = Mathf.Sin((float)x/MeshVertexWidth * Mathf.PI);
				
				// Both sines are 0 at the first row or column and 1 halfway across, and the
				// minimum keeps the term small near any edge; x = 50 of 100 with y = 0 gives 0.
				float concavityY = Mathf.Sin((float)y/MeshVertexHeight * Mathf.PI);
				
				float concavity = Mathf.Min (concavityX, concavityY);
				
				totalConcavityStrength = this.ConcavityStrength * concavity;
			}
			
			// Calculate final vertex height
			
			
			verts[i].y = waveDisplacement + backgroundModifier + totalConcavityStrength;
		}
		
		// Assigning the array back is what pushes the new heights into the mesh.
		mesh.vertices = verts;
		
		// The delegate is handed the reused vertex array together with the row and column counts.
		if (waveMeshDelegate != null) {
			this.waveMeshDelegate(verts, MeshVertexWidth, MeshVertexHeight);
		}
	}

	/// <summary>
	/// Positions are mesh-local with the origin at the centre: pos.x from -MeshWorldWidth/2 to
	/// +MeshWorldWidth/2 maps across the inner grid, which is the full grid minus both buffers.
	/// With a 500-point inner width, a 50-point buffer and a 10-wide mesh, pos.x = 0 maps to 300
	/// and pos.x = 5 to 550.
	/// </summary>
	public void CreatePointDepthOnGrid(SFWaveRippleGridInfo gridInfo, Vector2 pos, float depth, bool additive){
		float gridWidth = gridInfo.WaveGrid.Width - gridInfo.EdgeBufferVertexes*2;
		float gridHeight = gridInfo.WaveGrid.Height - gridInfo.EdgeBufferVertexes*2;
		
		float positionOnGridX = (gridWidth/2) + (pos.x/(MeshWorldWidth/2)) * gridWidth/2 + gridInfo.EdgeBufferVertexes;
		float positionOnGridY = (gridHeight/2) + (pos.y/(MeshWorldHeight/2)) * gridHeight/2 + gridInfo.EdgeBufferVertexes;
		
		// Depth is scaled by the horizontal ratio only.
		float depthOnGrid = (depth/(MeshWorldWidth/2)) * gridWidth/2;
		
		gridInfo.WaveGrid.CreatePointDepth(positionOnGridX, positionOnGridY, depthOnGrid, additive, true);	
	}
	
	
	/// <summary>
	/// Uses the same centre-origin mapping as CreatePointDepthOnGrid; radius and depth are both
	/// converted with the horizontal ratio, so in that example one mesh unit becomes 50 grid
	/// points.
	/// </summary>
	public void CreateRippleOnGrid(SFWaveRippleGridInfo gridInfo, SFWaveRippleType rippleType, Vector2 pos, float radius, float depth, bool additive){
		float gridWidth = gridInfo.WaveGrid.Width - gridInfo.EdgeBufferVertexes*2;
		float gridHeight = gridInfo.WaveGrid.Height - gridInfo.EdgeBufferVertexes*2;

		float positionOnGridX = (gridWidth/2) + (pos.x/(MeshWorldWidth/2)) * gridWidth/2 + gridInfo.EdgeBufferVertexes;
		float positionOnGridY = (gridHeight/2) + (pos.y/(MeshWorldHeight/2)) * gridHeight/2 + gridInfo.EdgeBufferVertexes;

		float radiusOnGrid = (radius/(MeshWorldWidth/2)) * gridWidth/2;
		
		float depthOnGrid = (depth/(MeshWorldWidth/2)) * gridWidth/2;


		gridInfo.WaveGrid.CreateRippleBend(rippleType, positionOnGridX, positionOnGridY, radiusOnGrid, depthOnGrid, additive, true);
	}


	/// <summary>
	/// The effect is only queued here; UpdateGradualEffects applies it on the following updates.
	/// </summary>
	public void CreateGradualRippleEffectOnGrid(SFWaveRippleGridInfo gridInfo, float duration, SFWaveRippleType rippleType, Vector2 pos, float radius, float depthPerSecond){
		SFWaveMeshGradualEffect effect = new SFWaveMeshGradualEffect();
		effect.GridInfo = gridInfo;
		effect.DurationLeft = duration;
		effect.RippleType = rippleType;
		effect.Position = pos;
		effect.Radius = radius;
		effect.DepthPerSecond = depthPerSecond;

		if (this.gradualEffects == null) {
			this.gradualEffects = new List<SFWaveMeshGradualEffect>();
		}

		this.gradualEffects.Add(effect);
	}

	public void UpdateGradualEffects(){
		if (this.gradualEffects == null) {
			return;
		}

		List<SFWaveMeshGradualEffect> endedEffects = null;

		foreach (SFWaveMeshGradualEffect effect in this.gradualEffects) {
			// The last update uses only the time still left, so the total depth equals
			// DepthPerSecond times duration; with 0.1 s left and a 0.25 s delta, only 0.1 s worth
			// is added.
			float durationUsed = (effect.DurationLeft < SFTime.gameplayDeltaTime) ? effect.DurationLeft : SFTime.gameplayDeltaTime;
			effect.DurationLeft -= durationUsed;

			this.CreateRippleOnGrid(effect.GridInfo, effect.RippleType, effect.Position, effect.Radius, effect.DepthPerSecond * durationUsed, true);

			// Finished effects are collected and removed after the loop because removing from a
			// List while enumerating it with foreach throws.
			if (effect.DurationLeft <= 0f) {
				if (endedEffects == null) {
					endedEffects = new List<SFWaveMeshGradualEffect>();
				}
				endedEffects.Add(effect);
			}
		}

		if (endedEffects != null) {
			foreach (SFWaveMeshGradualEffect endedEffect in endedEffects) {
				this.gradualEffects.Remove(endedEffect);
			}
		}

	}
	
}
