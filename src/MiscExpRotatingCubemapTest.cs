/*
 * Each frame, builds a rotation matrix that cancels the object's rotation, adds a time-driven spin
 * and passes it to the material's shader.
 */
using UnityEngine;

public class MiscExpRotatingCubemapTest : MonoBehaviour
{
    public float speed = 10f;

    public float angle;

    public float xAngle;

    public float zAngle;

    private GameObject refGameObj;

    private void Start()
    {
        refGameObj = new GameObject("Ref GameObj");
    }

    private void Update()
    {
        refGameObj.transform.rotation = Quaternion.Inverse(transform.rotation);
        // The rotation is reset on the line above every frame, so the angle is absolute, not
        // cumulative: speed 10 at 3 seconds gives 30 degrees about this axis.
        refGameObj.transform.Rotate(new Vector3(xAngle, angle, zAngle), Time.time * speed);
        Quaternion rotation = refGameObj.transform.rotation;
        Matrix4x4 rotationMatrix;
        rotationMatrix = new Matrix4x4();
        rotationMatrix.SetTRS(Vector3.zero, rotation, Vector3.one);
        GetComponent<Renderer>().material.SetMatrix("_Rotation", rotationMatrix);
    }
}
