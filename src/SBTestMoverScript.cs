/*
 * Moves the object in a straight line from its starting position toward endPos at constant speed
 * once a start delay has passed. When it has travelled further than the start-to-end distance, it
 * snaps back to the start and the delay restarts, repeating the loop.
 */
using UnityEngine;

public class SBTestMoverScript : MonoBehaviour
{
	public float speed = 8.0f;
	public Vector3 startPos = new Vector3(-2f, 0, 0);
	public Vector3 endPos = new Vector3(-2f, 0, 15f);
	public float startMovingDelay = 0.25f;
	float currentLoopRunTime;
	
	// Use this for initialization
	void Start ()
	{
		startPos = transform.position;
		// Keeps the end point at the start height, so movement stays horizontal.
		endPos = new Vector3(endPos.x, startPos.y, endPos.z);
	}
	
	// Update is called once per frame
	void Update ()
	{
		float deltaTime = Time.deltaTime;
		
		if (deltaTime <= 0.0f) {
			// With a zero delta time, for example while paused, a fixed step is used so the mover
			// keeps advancing.
			deltaTime = 0.022222223f;
		}
		currentLoopRunTime += deltaTime;
		
		if (currentLoopRunTime > startMovingDelay) {
			Vector3 direction = endPos - startPos;
			direction.Normalize();
			transform.position += direction * speed * deltaTime;
			
			// Overshoot test by distance from the start: for example, at speed 8 over a 15-unit
			// run, the reset comes on the first frame past 15 units.
			if (Vector3.Distance(transform.position, startPos) > Vector3.Distance(startPos, endPos)) {
				transform.position = startPos;
				currentLoopRunTime = 0f;
			}
		}
	}
}
