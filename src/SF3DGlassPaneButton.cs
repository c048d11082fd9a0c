/*
 * A glass-pane button that moves its tap response one unit along local z, divided by the z scale.
 * On first request it creates a holder object and reparents all its children under it, so the tap
 * animation moves them as one group.
 */
using UnityEngine;

public class SF3DGlassPaneButton : SF3DUIInputResponder 
{
	public SFVertexGradientColorController glassPaneQuad;
	public SFMeshExpander expandableBorder;
	
	private GameObject holderGameObjForButtonResponse;


	public override Vector3 ButtonTapPositionShift()
	{
		// Dividing by the local z scale turns one unit into local units, e.g. a z scale of 4 gives
		// a shift of 0.25.
		return new Vector3( 0f, 0f, 1f / transform.localScale.z );
	}
	
	public override Transform TransformForButtonTapResponse()
	{
		// The holder is created once; later calls return the same transform.
		if ( holderGameObjForButtonResponse == null )
		{
			// Children are snapshotted first because reparenting them while iterating the
			// transform would change the set being walked, and because the holder, created
			// afterwards, must not be moved under itself.
			var transforms = new System.Collections.Generic.List<Transform>();
			foreach (Transform t in this.transform)
			{
				transforms.Add(t);
			}

			this.holderGameObjForButtonResponse = new GameObject( "Responder Holder GameObject" );
			
			// The holder takes this object's world position and rotation before parenting, so the
			// children keep their world placement when moved under it.
			SFUnityTransformUtilities.CopyPositionRotationToTargetFromSource( holderGameObjForButtonResponse, this.gameObject, Space.World );
			holderGameObjForButtonResponse.transform.parent = transform;
			
			foreach (Transform t in transforms)
			{
				t.parent = this.holderGameObjForButtonResponse.transform;
			}
		}
		
		return this.holderGameObjForButtonResponse.transform;
	}
}
