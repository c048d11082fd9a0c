/*
 * Sets up a fixed scene: Start sizes the game area to 8 by 10, colours its edge and ends the
 * front-edge reflection emission, while Update keeps the paddle's shields emitting.
 */
using UnityEngine;

public class SBMarketingIconSceneSetup : MonoBehaviour {
	public SBGameAreaController gameAreaController;
	public SBPaddleController paddleController;
	public Transform blocksHolderTransform;
    public float[] blockHitpoints;

    public Color gameAreaEdgeColor = Color.white;

    // Use this for initialization
    void Start () {
		gameAreaController.SetFieldToWidthAndDepth(8f, 10f, false, false);
        gameAreaController.FieldWaveController.SetEdgeEffectColor(gameAreaEdgeColor);

        gameAreaController.FieldWaveController.ReflectionsEffectController.EndEmissionForFrontEdge();
    }
	
	// Update is called once per frame
	void Update () {
        //enable shields
        paddleController.ShieldsEmitterController.SetEnableShieldEmission(true);
        // Both shield emitters are set to a rate of 600 on every frame, together with the enable
        // call above.
        paddleController.ShieldsEmitterController.LeftSheildEmitter.SetEmissionRateSF(600f);
        paddleController.ShieldsEmitterController.RightSheildEmitter.SetEmissionRateSF(600f);
    }
}
