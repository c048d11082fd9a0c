/*
 * Drives the glow of an ore object through one of three routes: a quad renderer sharing a single
 * material, a batched quad overlay renderer, or the tint of the particle emitter's material. Start
 * gives every instance that has a quad renderer the same material copy.
 * SetupGlowForBatchedRenderer either registers the quad with a batcher and hides its own renderer,
 * or deactivates the quad when no batcher is given. SetGlowColor then sends colour to the batcher
 * if one was registered, and otherwise to the emitter.
 */
#region taken from SBIridiumOreObject

using UnityEngine;

public class SBIridiumOreObject : MonoBehaviour 
{
	
	[SerializeField] private  ParticleSystem GlowEmitter;

	[SerializeField] private MeshRenderer glowQuadMeshRenderer;

	/// <summary>
	/// Static, so it is shared by every instance; it is created once, from the material of the
	/// first instance whose Start runs with a quad renderer.
	/// </summary>
	private static Material _sharedGlowQuadMaterial;

	public Color currentGlowColor{get;private set;}

	private SFBatchedQuadOverlayRenderer batchedQuadRenderer;
	private int batchedQuadRenderIndex;

	public Vector3 baseLocalScale
	{
		get{return Vector3.one * 0.25f;}
	}


	void Start()
	{
		if(glowQuadMeshRenderer != null)
		{
			if(_sharedGlowQuadMaterial == null)
			{
				_sharedGlowQuadMaterial = Instantiate(glowQuadMeshRenderer.material);
			}
			
			var localGlowQuadMeshRenderer = glowQuadMeshRenderer; //required access for writing...
			Material sharedMat = _sharedGlowQuadMaterial;
			localGlowQuadMeshRenderer.sharedMaterial = localGlowQuadMeshRenderer.material = sharedMat;
		}

	}


	public void SetGlowColor(Color color)
	{
		if(batchedQuadRenderer != null)
		{
			// Only the batched route scales alpha, and currentGlowColor keeps the scaled value, so
			// an alpha of 1 is stored as 0.6.
			color.a *= 0.6f;
			batchedQuadRenderer.SetQuadIndexToColor(batchedQuadRenderIndex, color);
		}
		else if(GlowEmitter != null)
		{
			SFUnityMaterialUtilities.SetTintColorOfMaterial(color, GlowEmitter.GetComponent<Renderer>().material);
		}

		currentGlowColor = color;
	}

	public void BeginFadeOut(float fadeOutSpeedScalar)
	{
		if(GlowEmitter != null)
		{
			// Stop lets the particles already emitted finish, and playbackSpeed sets how fast they
			// run out.
			GlowEmitter.playbackSpeed = fadeOutSpeedScalar;
			GlowEmitter.Stop();
		}
	}

	public void SetupGlowForBatchedRenderer(SFBatchedQuadOverlayRenderer batchedQuadRendererIn)
	{
		if(glowQuadMeshRenderer != null)
		{
			if(batchedQuadRendererIn != null)
			{
				batchedQuadRenderer = batchedQuadRendererIn;
				// The returned index identifies this quad in the batch and is needed by every
				// later colour call.
				batchedQuadRenderIndex = batchedQuadRenderer.AddRenderQuadToBatch(glowQuadMeshRenderer, 0.375f, 0f, SFMath.RandomFromValueWithDeviation(1f,0.2f));
				batchedQuadRenderer.SetQuadIndexToColor(batchedQuadRenderIndex, SFColorUtilities.GreyWithAlpha(1f, 0.35f));
				
				// The batcher now draws the quad, so the quad's own renderer is turned off to
				// avoid drawing it twice.
				glowQuadMeshRenderer.enabled = false;
			}
			else
			{
				// With no batcher the quad is hidden completely, and colour then only reaches the
				// emitter.
				glowQuadMeshRenderer.gameObject.SetActive(false);
			}
		}
	}
	
}


#endregion
