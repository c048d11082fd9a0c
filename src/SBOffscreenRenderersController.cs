/*
 * Sets up two offscreen renderers under this object. One renders glow particles into a 64x64
 * texture shared by blocks. The other renders edge reflector particles into a 16x512 texture used
 * by edge quads. Each Create method builds its renderer once, and the setup and update methods
 * read texture 0, so they need the matching renderer to exist first.
 */
using UnityEngine;
using System.Collections.Generic;

public class SBOffscreenRenderersController : MonoBehaviour {

	public SFOffscreenRendererController blockGlowRenderer;
	public SFOffscreenRendererController edgeReflectorRenderer;

	public void CreateBlockGlowRenderer() {
		// Repeat calls reuse the existing renderer.
		if (blockGlowRenderer == null) {
			blockGlowRenderer = SBObjectCache.SharedInstance.NewOffscreenRendererController();
			blockGlowRenderer.SetupForNumberOfTextures(1);

			ParticleSystem particles = SBObjectCache.SharedInstance.NewOffscreenBlockGlowParticles();
			blockGlowRenderer.SetupForObjectToRender(particles, new Vector3(0f, 0f, 0.95f), Quaternion.identity, 64, 64);
			blockGlowRenderer.transform.position = new Vector3(40f, 0f, 0f); // render below main surface
			blockGlowRenderer.transform.parent = transform;
			// Glow particles are white at 60/255 alpha, about 0.24.
			particles.startColor = new Color(1f, 1f, 1f, 60f/255f);
		}
	}

	public void SetupBlockForGlowRenderer(SBBlockController block, int index) {
		// Every block receives the same texture 0, whatever the index.
		block.SetupForBillboardGlowParticles(blockGlowRenderer.RenderTextureAtIndex(0));
	}

	public void UpdateGlowRendererForBlocks(List<SBBlockController> blockControllers) {
		// Renders texture 0 at a fixed 323 degree rotation about X.
		blockGlowRenderer.RenderToTextureAtRotation(blockGlowRenderer.RenderTextureAtIndex(0), 
		                                       Quaternion.Euler(323f,
		                                                        0f, 
		                                                        0f));
	}




	public void CreateEdgeReflectorRenderer() {
		if (edgeReflectorRenderer == null) {
			edgeReflectorRenderer = SBObjectCache.SharedInstance.NewOffscreenRendererController();
			edgeReflectorRenderer.SetupForNumberOfTextures(1);

			ParticleSystem particles = SBObjectCache.SharedInstance.NewOffscreenGameAreaEdgeReflectorParticles();
			edgeReflectorRenderer.SetupForObjectToRender(particles, new Vector3(0f, 0f, 8f), Quaternion.Euler(90f, 0f, 0f), 16, 512);
			edgeReflectorRenderer.transform.position = new Vector3(80f, 0f, 0f); // render below main surface
			edgeReflectorRenderer.transform.parent = transform;
			particles.transform.localScale = new Vector3(1f, 1f, 9f);
			particles.SetEmissionRateSF(120f);
			particles.Play();
		}
	}

	public void SetEdgeReflectorColor(Color c) {
		// Alpha is pulled halfway to opaque, for example 0.2 becomes 0.6.
		c.a = Mathf.Lerp(c.a, 1f, 0.5f);
		((ParticleSystem)edgeReflectorRenderer.objectToRender).startColor = c;
	}

	public void SetupMeshRendererQuadMaterialForEdgeReflector(Material rendererQuadMat) {
		// Both quad setup methods bind the same texture as _MainTex; this one edits the given
		// material, the next edits the renderer's own material instance.
		rendererQuadMat.SetTexture("_MainTex", edgeReflectorRenderer.RenderTextureAtIndex(0));
	}

	public void SetupMeshRendererQuadForEdgeReflector(MeshRenderer rendererQuad) {
		rendererQuad.material.SetTexture("_MainTex", edgeReflectorRenderer.RenderTextureAtIndex(0));
	}

	public void UpdateEdgeReflectorRenderer() {
		edgeReflectorRenderer.RenderAllTextures();
	}
}
