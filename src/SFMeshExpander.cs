/*
 * Grows a mesh per axis by pushing each vertex coordinate away from zero by expansionValues, then
 * scaling the whole shape by postScale. It always starts from the vertices read in Start, so
 * results do not accumulate, and Update repeats the work each frame only when updateContinuously
 * is set.
 */
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

public class SFMeshExpander : MonoBehaviour
{
    Vector3[]   startVerts;

    public  Vector3 expansionValues;
    public  bool    updateContinuously;
    public  float   postScale   = 1.0F;

    void Start()
    {
        startVerts = GetComponent<MeshFilter>().mesh.vertices;

        // ok, tangents
        // @@@ for some reason unity is often replacing the tangents with non-setable tangents when we clone the mesh, so this is required to ensure 
        // this mesh doesnt have that happen
        var t0 = startVerts.Select(vec => new Vector4(-1f, 0f, 0f, -1f)).ToArray();
        GetComponent<MeshFilter>().mesh.tangents = t0;
        
        UpdateMeshFromProperties();
    }

    void Update()
    {
        if(updateContinuously)
        {
            UpdateMeshFromProperties();
        }
    }

    private void UpdateMeshFromProperties()
    {
        Vector3[] newVerts = new Vector3[startVerts.Length];
        for(int i = 0; i < startVerts.Length; i++)
        {
            Vector3 worldVert = startVerts[i];

            // A coordinate of exactly 0 is moved by neither branch. Example: (0.5, -0.5, 0) with
            // expansionValues of (1, 0, 0) and a postScale of 2 becomes (1.5, -0.5, 0) and then
            // (3, -1, 0).
            if (worldVert.x > 0f)
                worldVert.x += expansionValues.x;
            if (worldVert.x < 0f)
                worldVert.x -= expansionValues.x;

            if (worldVert.y > 0f)
                worldVert.y += expansionValues.y;
            if (worldVert.y < 0f)
                worldVert.y -= expansionValues.y;

            if (worldVert.z > 0f)
                worldVert.z += expansionValues.z;
            if (worldVert.z < 0f)
                worldVert.z -= expansionValues.z;

            worldVert *= postScale;
            newVerts[i] = worldVert;
        }

        GetComponent<MeshFilter>().mesh.vertices = newVerts;
    }
}
