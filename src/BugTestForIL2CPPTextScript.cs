/*
 * Holds a FlyingText reference; Start and Update do nothing.
 */
using UnityEngine;

public class BugTestForIL2CPPTextScript : MonoBehaviour {
  public FlyingText flyingTextScript;

	void Start () {
	}

	void Update () {
	}
}
