/*
 * Callback that receives a mesh vertex array along with its grid width and height in vertices;
 * because arrays are references, element changes made inside the callback reach the caller.
 */
using UnityEngine;

public delegate void SFDynamicWaveMeshModifierDelegate(Vector3[] vertices, int vertexWidth, int vertexHeight);
