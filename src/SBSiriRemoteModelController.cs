/*
 * Holds inspector-assigned references to the remote model's camera, holder, mesh and touch-pad
 * gradient.
 */
using UnityEngine;

public class SBSiriRemoteModelController : MonoBehaviour
{
	public Camera remoteCamera;
	public Transform remoteHolderTransform;
	public MeshRenderer remoteModelRenderer;
	public SFVertexGradientColorController remoteTouchPadRenderer;
}
