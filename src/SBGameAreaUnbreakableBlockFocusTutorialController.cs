/*
 * Points the camera close-up at the unbreakable block closest to the centre of the field's depth
 * and shows two fixed texts. After the camera has returned, it creates a new ball and marks the
 * tutorial completed.
 */
using UnityEngine;

public class SBGameAreaUnbreakableBlockFocusTutorialController : SBGameAreaFocusCameraOnObjectTutorialController {

    public SBGameAreaUnbreakableBlockFocusTutorialController( SBGameAreaTutorialController tutController, SBGameAreaController gameAreaControllerIn ) : base( tutController, gameAreaControllerIn, new string[] { "This block is a\nDark Matter Block.", "It absorbs all energy and\ncannont be destroyed." } ) {}

    /// <summary>
    /// Lowers the camera by half a unit along its own up axis, on top of the base shift.
    /// </summary>
    override protected Vector3 PositionShiftForFocusOn() { return base.PositionShiftForFocusOn() + new Vector3( 0f, -0.5f, 0f ); }

    override protected Vector3 PositionToFocusOn() {
        // If the check does not return true, or no unbreakable block is found, the focus point
        // falls back to zero. The camera then aims at the default offset from the origin.
        if( SFDebug.Assert( gameAreaController.BlockControllers.Count != 0, "this.gameAreaController.BlockControllers.Count == 0" ) == true ) {
            // Searches from mid-depth on the z axis. For example, a FieldDepth of 10 gives (0, 0,
            // -5).
            Vector3 gameAreaPosition = new Vector3( 0, 0, -gameAreaController.FieldDepth / 2.0f );
            SBBlockController blockController = gameAreaController.BlockControllerClosestToPosition( gameAreaPosition, SBBlockType.Unbreakable );
            
            if( blockController != null ) {
                return( blockController.GameAreaPosition() );
            } else {
                SFDebug.LogWarning( "Couldn't find block for tutorial " + ToString(), null );
                return( Vector3.zero );
            }
        }
        
        return( Vector3.zero );
    }
    
    override protected void FocusTutorialDidFinish() {
        gameAreaController.CreateNewBall();
        MarkTutorialAsCompleted();
    }
}
