using UnityEngine;
using System.Collections.Generic;

public class SFOffscreenRendererController : MonoBehaviour
{
	public Camera renderCam;
	public Component objectToRender;
	public int texWidth = 64;	// Width of texture to record frames
	public int texHeight = 64;	// Height of texture to record frames
	
	private List<RenderTexture> renderTextures = new List<RenderTexture>();

	// Used for testing this code
	public bool enableTestingLogic;
	public Renderer testTargetQuad;
	public int testNumTexturesToSupport = 5;
	private List<Renderer> testTargetQuads = new List<Renderer>();
	
	//########################################################################
	// BEGIN FROM MonoBehaviour
	//########################################################################
	
	// Use this for initialization
	void Start()
	{
    	// We disable the camera to avoid to render automatically \\
    	renderCam.enabled = false;
		
		if(enableTestingLogic)
			TestCodeStart();
	}

	public void SetupForObjectToRender(Component objToRender, Vector3 localPos, Quaternion localRot,
		int textureWidth, int textureHeight)
	{
		objectToRender = objToRender;
		texWidth = textureWidth;
		texHeight = textureHeight;
		
		objToRender.gameObject.layer = (int)SBUnityLayers.OffscreenRender;
		SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(objToRender.gameObject, gameObject);
		objToRender.transform.localPosition = localPos;
		objToRender.transform.localRotation = localRot;
		
        renderCam.aspect = (float) textureWidth / textureHeight;
	}
	
	public void SetupForNumberOfTextures(int numberOfTextures)
	{
		for(int i = renderTextures.Count; i < numberOfTextures; i++)
		{
	    	// we create the render texture at the size we want to record \\
	    	renderTextures.Add(new RenderTexture(texWidth, texHeight, 0));
		}
	}
	
	public void RenderAllTextures()
	{
		for(int i = 0; i < renderTextures.Count; i++)
		{
			RenderToTexture(renderTextures[i]);
		}
	}
	
	public void RenderToTexture(RenderTexture renderTex)
	{
    	renderCam.targetTexture = renderTex;
		
    	// we finally ask to the camera to draw in the texture \\
    	renderCam.Render();
	}
	
	public void RenderToTextureAtRotation(RenderTexture renderTex, Quaternion rotation)
	{
    	renderCam.targetTexture = renderTex;
		objectToRender.transform.localRotation = rotation;
		
    	// we finally ask to the camera to draw in the texture \\
    	renderCam.Render();
	}
	
	public RenderTexture MainRenderTexture()
	{
		return RenderTextureAtIndex(0);
	}
	
	public RenderTexture RenderTextureAtIndex(int index)
	{
		if(index < renderTextures.Count)
		{
			return renderTextures[index];
		}
		
		Debug.LogError("index exceeds count, index: " + index + " count: " + renderTextures.Count);
		return null;
	}
	
	// Update is called once per frame
	void Update()
	{
		if(enableTestingLogic)
			TestCodeUpdate();
	}
	
	void OnDestroy()
	{
		if(renderCam != null)
			renderCam.targetTexture = null;
		
		for(int i = 0; i < renderTextures.Count; i++)
		{
			if(renderTextures[i] != null)
			{
				renderTextures[i].Release();
				Destroy(renderTextures[i]);
			}
		}
		renderTextures.Clear();
	}
	
	
	//########################################################################
	// END FROM MonoBehaviour
	//########################################################################
	
	
	//########################################################################
	// BEGIN FROM SFOffscreenRendererController
	//########################################################################
	private void TestCodeStart()
	{
		SetupForNumberOfTextures(testNumTexturesToSupport);

		for(int i = 0; i < testNumTexturesToSupport; i++)
		{
			Renderer aQuad = Instantiate(testTargetQuad);
			aQuad.transform.Translate(0, i, 0);
			testTargetQuads.Add(aQuad);
			aQuad.material.SetTexture("_MainTex", RenderTextureAtIndex(i));
		}

		testTargetQuad.gameObject.SetActive(false);
	}
	
	private void TestCodeUpdate()
	{
		for(int i = 0; i < testNumTexturesToSupport; i++)
		{
			RenderToTextureAtRotation(renderTextures[i], Quaternion.Euler(0, i * 90, 0));
		}
	}
	
	
	//########################################################################
	// END FROM SFOffscreenRendererController
	//########################################################################
}
