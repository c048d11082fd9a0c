/*
 * Plays a grid sprite sheet by scaling the material's main texture to one cell and moving its
 * offset forward one frame per rendered frame, wrapping after columns times rows frames. Frames
 * are read left to right, starting with the top row.
 */
using UnityEngine;

public class SFSpriteAnimator : MonoBehaviour
{
	public Material spriteMaterial;

	public int atlasColumns = 8;
	public int atlasRows = 8;

	int currentFrame = 0;
	int totalFrames;

	void Start()
	{
		if (spriteMaterial == null)
			spriteMaterial = GetComponent<Renderer>().material;
		
		totalFrames = atlasColumns * atlasRows;
		spriteMaterial.SetTextureScale("_MainTex", new Vector2(1.0f / atlasColumns, 1.0f / atlasRows));
	}

	void Update()
	{
		currentFrame = (currentFrame + 1) % totalFrames;
		SetToFrame(currentFrame);
	}

	private void SetToFrame(int frameNum)
	{
		float offsetX = 1.0f / atlasColumns;
		float offsetY = 1.0f / atlasRows;

		int y = frameNum / atlasColumns;
		int x = frameNum % atlasColumns;
	
		// Texture offsets count rows from the bottom, so the row is flipped; with 8 rows, frame 0
		// lands at a y offset of 7/8.
		y = atlasRows - 1 - y;
	
		spriteMaterial.SetTextureOffset("_MainTex", new Vector2(x * offsetX, y * offsetY));
	}
}
