/*
 * Holds one intro obstruction's object, base position, movement and rotation vectors, and evaded
 * and audio flags.
 */
using UnityEngine;

internal class SBIntroObstructionObjectInfo
{
    public GameObject ObstructionGameObject;
    public Vector3 BasePosition;
    public Vector3 MovementVector;
    public Vector3 RotationalVector;
    public bool IsEvaded = false;
    public bool HasPlayedAudio = false;
}
