/*
 * Keeps a rigidbody moving at a fixed local velocity for testing. Start gives it a world velocity
 * of 10 along z. Every FixedUpdate first teleports it back if it has moved more than 10 units from
 * its start, then sets its velocity to 10 along local z, converted to world space. The helpers
 * convert between local and world directions; by default they ignore the object's own rotation, so
 * only parent rotations apply. Gizmos draw the local velocity, half the world velocity and the
 * parent's forward axis.
 */
using UnityEngine;

public class SBTestPhysicsLocalVelocityScript : MonoBehaviour
{
	public Vector3 startPos;
	
	// Use this for initialization
	void Start ()
	{
		startPos = transform.position;
		GetComponent<Rigidbody>().velocity = new Vector3(0.0f, 0.0f, 10.0f);
	}
	
	public Vector3 WorldVelocityForLocalVelocity(Vector3 localVelocity, bool ignoreRotation = true)
	{
		if (ignoreRotation) {
			Quaternion originalRotation = transform.localRotation;
			// Clears the object's own rotation for the conversion and restores it before
			// returning, so the direction follows only the parent chain.
			transform.localRotation = Quaternion.identity;
			Vector3 velocity = transform.TransformDirection(localVelocity);
			transform.localRotation = originalRotation;
			return velocity;
		}
		
		return transform.TransformDirection(localVelocity);
	}
	
	public Vector3 LocalVelocityForWorldVelocity(Vector3 worldVelocity, bool ignoreRotation = true)
	{
		if (ignoreRotation) {
			Quaternion originalRotation = transform.localRotation;
			transform.localRotation = Quaternion.identity;
			// Same temporary identity rotation as above, applied to the inverse conversion.
			Vector3 velocity = transform.InverseTransformDirection(worldVelocity);
			transform.localRotation = originalRotation;
			return velocity;
		}
		
		return transform.InverseTransformDirection(worldVelocity);
	}
	
	public Vector3 RigidbodyLocalVelocity()
	{
		if (GetComponent<Rigidbody>() != null) {
			// Uses the default ignoreRotation, so the result is relative to the parent's
			// orientation.
			return LocalVelocityForWorldVelocity(GetComponent<Rigidbody>().velocity);
		}
		
		SFDebug.LogWarning("No rigidbody for RigidbodyLocalVelocity() !", null);
		
		return Vector3.zero;
	}
	
	public void SetRigidbodyToLocalVelocity(Vector3 localVelocity)
	{
		if (GetComponent<Rigidbody>() != null) {
			GetComponent<Rigidbody>().velocity = WorldVelocityForLocalVelocity(localVelocity);
		}
		else {
			SFDebug.LogWarning("No rigidbody for SetRigidbodyToLocalVelocity() !", null);
		}
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		if (Vector3.Distance(transform.position, startPos) > 10.0f) {
			transform.position = startPos;
		}
		// Runs after the reset, so the velocity is reapplied every physics step and follows any
		// change in the parent's orientation.
		SetRigidbodyToLocalVelocity(new Vector3(0.0f, 0.0f, 10.0f));
	}
	
	void OnDrawGizmos()
	{
		Gizmos.color = Color.blue;
		// Blue shows the local velocity drawn from the world position; red shows half the world
		// velocity; yellow shows the parent's forward axis at length 3.
		Gizmos.DrawLine(transform.position, transform.position + RigidbodyLocalVelocity());
		
		Gizmos.color = Color.red;
		Gizmos.DrawLine(transform.position, transform.position + GetComponent<Rigidbody>().velocity * 0.5f);
		
		Gizmos.color = Color.yellow;
		Gizmos.DrawLine(transform.parent.position, transform.parent.position + transform.parent.forward * 3f);
	}
}
