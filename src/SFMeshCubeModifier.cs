/*
 * Reshapes the per-object mesh of a cube-like MeshFilter in three ways. ApplyEdgeExtension scales
 * face vertices toward or away from each face's centre, ApplyScale pushes every vertex outward per
 * axis, and RemapUvs rewrites UVs for fixed triangle groups so texture tiling follows the scale.
 * Vertices and triangles are cached on first use, and each operation works on a copy of that
 * cache, so repeated calls do not accumulate. Only ApplyEdgeExtension with applyToCachedVertices
 * set changes the cache, which is why ApplyBevelExtensionAndScale runs it before ApplyScale.
 */
using UnityEngine;
using Random = UnityEngine.Random;

// ############################################################################
// ##
// ##    Wrapper to change a cube mesh, will probably always operate on quads
// ##
// ############################################################################
public class SFMeshCubeModifier : MonoBehaviour
{
    /// <summary>
    /// Cached on first use: the vertices are the base shape each operation starts from, and the
    /// triangles map triangle numbers to vertex indices for RemapUvs.
    /// </summary>
    private Mesh cubeMesh;

    private Vector3[] cubeMeshVertices;
    private int[]     cubeMeshTriangles;

    /// <summary>
    /// When set, RemapUvs adds a random offset in [0,1) to the UVs of paired face groups.
    /// </summary>
    public  bool      randomizeUvs                  = false;

    public  Vector3 realTimeBlockScale = Vector3.one;
    public float realTimeEdgeExtension = 1;
    public RealTimeUpdateMode updateInRealTimeMode;
    public enum RealTimeUpdateMode
    {
        None,
        Scale,
        EdgeBevel,
    }

    /// <summary>
    /// MeshFilter.mesh returns a per-object mesh instance, so edits here leave the shared asset
    /// alone. The null check means caching happens only once, so a mesh assigned to the MeshFilter
    /// later is not picked up.
    /// </summary>
    private void CacheMeshProperites()
    {
        if (cubeMesh == null)
        {
            cubeMesh = gameObject.GetComponent<MeshFilter>().mesh;
            cubeMeshVertices    = cubeMesh.vertices;
            cubeMeshTriangles   = cubeMesh.triangles; 
        }
    }

    /// <summary>
    /// The bevel is stored in the cache first so the scale builds on the bevelled shape, and UVs
    /// are remapped last. Calling this again multiplies the bevel onto the already bevelled cache.
    /// </summary>
    public void ApplyBevelExtensionAndScale(float bevelExtension, Vector3 newScale, float edgeBuffer = 0.1f, bool scaleUVs = true)
    {
        ApplyEdgeExtension(bevelExtension,true);
        ApplyScale(newScale);
        
        // A lot of the teal reflective artifacts caused by texture remapping, this fixes that.  when using random UVs for each texture we arnt able to find this reflection issue easily.
        if (scaleUVs)
        {
            RemapUvs(newScale, edgeBuffer);   
        }
        else
        {
            // Vector3.one gives zero stretch, so the UVs stay inside the edge buffer.
            RemapUvs(Vector3.one, edgeBuffer);   
        }    
    }

    public void ApplyScale(Vector3 newScale)
    {
        CacheMeshProperites();

        // Working on a clone leaves the cached base shape untouched, so two calls with the same
        // scale give the same mesh.
        var copyOfCubeMeshVertices  = (Vector3[]) cubeMeshVertices.Clone();

        // Half the extra size goes to each side. For a unit cube with coordinates of ±0.5 and
        // newScale.x of 3, cubeScale.x is 1, so x moves to ±1.5 and the width becomes 3.
        var cubeScale               = (newScale - Vector3.one) / 2;

        for(var i = 0; i < copyOfCubeMeshVertices.Length; i++)
        {            
            // Scale Skew the mesh:
            for(var unitIndex = 0; unitIndex < 3; unitIndex++)
            {
                // A coordinate of exactly 0 takes the else branch and moves toward the negative
                // side.
                if(copyOfCubeMeshVertices[i][unitIndex] > 0)
                    copyOfCubeMeshVertices[i][unitIndex] = copyOfCubeMeshVertices[i][unitIndex] + cubeScale[unitIndex];
                else
                    copyOfCubeMeshVertices[i][unitIndex] = copyOfCubeMeshVertices[i][unitIndex] - cubeScale[unitIndex];
            }
        }

        // The result is not written back to the cache, so the next ApplyScale starts again from
        // the unscaled shape.
        cubeMesh.vertices = copyOfCubeMeshVertices;
    }


    // @@ Note, this pretty much only works for cubes, Edge discount is to mask the effects in shaders where reflections will appear at texture-ed edges.
    /// Edge Discount takes  a val 0-1 of where the texture seam would be on the cube, mand moved the texel down this UV distance. 
    public void RemapUvs(Vector3 cubeScalar, float edgeBuffer = 0.1f)
    {
        CacheMeshProperites();

        // Get all the triangles that will be adjacent to:
        int[] sideWTriangles    = new[] {2, 22};
        int[] sideXTriangles    = new[] {3, 23};

        int[] sideYTriangles    = new[] {12, 32}; // TOP
        int[] sideZTriangles    = new[] {13, 33};


        int[] bottomATriangles  = new[] {41};         // @@@ Bottom
        int[] bottomDTriangles  = new[] {40};
        int[] bottomBTriangles  = new[] {42};
        int[] bottomCTriangles  = new[] {43};

        int[] sideETriangles    = new[] {7, 17, 27, 37};   // UNITY FORWARD
        int[] sideQTriangles    = new[] {8, 18, 28, 38};

        int[] sideITriangles    = new[] {0, 4 , 20, 24}; // UNITY RIGHT
        int[] sideJTriangles    = new[] {1, 5 , 21, 25};

        int[] sideMTriangles    = new[] {10, 14, 30, 34}; // UNITY LEFT
        int[] sideNTriangles    = new[] {11, 15, 31, 35};

        int[] sideRTriangles    = new[] {9, 19, 29, 39}; // UNITY BACK
        int[] sideKTriangles    = new[] {6, 16, 26, 36};

        // Mesh.uv returns a copy, so the array is edited here and assigned back at the end.
        var meshUV              = cubeMesh.uv;

        // @@ Paired with the inverse buffer later in the calculation, this creates a inner buffer adjusting the texture edge a little inward to reduce artifacts
        var cubeScale               = ((cubeScalar - Vector3.one) * 0.90f) / 2;

        var edgeStart           = edgeBuffer;
        var edgeEnd             = 1 - edgeBuffer;

        // Each pair of triangle groups shares one offset, so both halves of a face stay
        // continuous.
        var startingRandomUvs   = new Vector2[4];
        if(randomizeUvs)
        {
            for(var i = 0; i < startingRandomUvs.Length; i++)
            {
                startingRandomUvs[i] = new Vector2(Random.value, Random.value);
            }
        }

        //@@ Quad inverted to fix rendering issues
        SetTrianglesToUVs(sideWTriangles, meshUV, new [] { new Vector2(edgeEnd + cubeScale.x, edgeEnd + cubeScale.y), new Vector2(edgeStart - cubeScale.x, edgeStart - cubeScale.y), new Vector2(edgeStart - cubeScale.x, edgeEnd   + cubeScale.y), }, startingRandomUvs[0]);
        SetTrianglesToUVs(sideXTriangles, meshUV, new [] { new Vector2(edgeEnd + cubeScale.x, edgeStart - cubeScale.y), new Vector2(edgeStart - cubeScale.x, edgeStart - cubeScale.y), new Vector2(edgeEnd + cubeScale.x, edgeEnd   + cubeScale.y), }, startingRandomUvs[0]);

        SetTrianglesToUVs(sideYTriangles, meshUV, new [] { new Vector2(edgeEnd + cubeScale.z, edgeEnd + cubeScale.y), new Vector2(edgeStart - cubeScale.z, edgeStart - cubeScale.y), new Vector2(edgeStart - cubeScale.z, edgeEnd + cubeScale.y), }, startingRandomUvs[1]);
        SetTrianglesToUVs(sideZTriangles, meshUV, new [] { new Vector2(edgeEnd + cubeScale.z, edgeStart - cubeScale.y), new Vector2(edgeStart - cubeScale.z, edgeStart - cubeScale.y), new Vector2(edgeEnd + cubeScale.z, edgeEnd + cubeScale.y), }, startingRandomUvs[1]);

        SetTrianglesToUVs(bottomATriangles, meshUV, new [] { new Vector2(edgeStart - cubeScale.x, edgeEnd + cubeScale.z), new Vector2(edgeEnd   + cubeScale.x, edgeEnd   + cubeScale.z), new Vector2(edgeStart - cubeScale.x, edgeStart - cubeScale.z), }, startingRandomUvs[2]);
        SetTrianglesToUVs(bottomDTriangles, meshUV, new [] { new Vector2(edgeStart - cubeScale.x, edgeStart - cubeScale.z), new Vector2(edgeEnd   + cubeScale.x, edgeEnd   + cubeScale.z), new Vector2(edgeEnd   + cubeScale.x, edgeStart - cubeScale.z), }, startingRandomUvs[2]);
        SetTrianglesToUVs(bottomBTriangles, meshUV, new [] { new Vector2(edgeEnd + cubeScale.x, edgeStart - cubeScale.z), new Vector2(edgeStart - cubeScale.x, edgeEnd   + cubeScale.z), new Vector2(edgeEnd   + cubeScale.x, edgeEnd   + cubeScale.z), }, startingRandomUvs[3]);
        SetTrianglesToUVs(bottomCTriangles, meshUV, new [] { new Vector2(edgeStart - cubeScale.x, edgeStart - cubeScale.z), new Vector2(edgeStart - cubeScale.x, edgeEnd   + cubeScale.z), new Vector2(edgeEnd   + cubeScale.x, edgeStart - cubeScale.z), }, startingRandomUvs[3]);

        // These groups use the overload without an offset, so randomizeUvs never moves them; on at
        // least one axis their UVs stay between 0 and edgeStart or between edgeEnd and 1.
        SetTrianglesToUVs(sideITriangles, meshUV, new[] { new Vector2(edgeEnd + cubeScale.x, 1f), new Vector2(edgeStart - cubeScale.x, edgeEnd), new Vector2(edgeStart - cubeScale.x, 1f), });
        SetTrianglesToUVs(sideJTriangles, meshUV, new[] { new Vector2(edgeEnd + cubeScale.x, edgeEnd), new Vector2(edgeStart - cubeScale.x, edgeEnd), new Vector2(edgeEnd + cubeScale.x, 1f), });

        SetTrianglesToUVs(sideMTriangles, meshUV, new[] { new Vector2(edgeEnd + cubeScale.z, 1f), new Vector2(edgeStart - cubeScale.z, edgeEnd), new Vector2(edgeStart - cubeScale.z, 1f), });
        SetTrianglesToUVs(sideNTriangles, meshUV, new[] { new Vector2(edgeEnd + cubeScale.z, edgeEnd), new Vector2(edgeStart - cubeScale.z, edgeEnd), new Vector2(edgeEnd + cubeScale.z, 1f), });

        SetTrianglesToUVs(sideETriangles, meshUV, new[] { new Vector2(edgeStart, edgeEnd + cubeScale.y), new Vector2(0, edgeStart - cubeScale.y), new Vector2(0, edgeEnd + cubeScale.y), });
        SetTrianglesToUVs(sideQTriangles, meshUV, new[] { new Vector2(edgeStart, edgeStart - cubeScale.y), new Vector2(0, edgeStart - cubeScale.y), new Vector2(edgeStart, edgeEnd + cubeScale.y), });

        SetTrianglesToUVs(sideRTriangles, meshUV, new[] { new Vector2(edgeStart, edgeEnd), new Vector2(0, edgeEnd), new Vector2(edgeStart, 1), });
        SetTrianglesToUVs(sideKTriangles, meshUV, new[] { new Vector2(edgeStart, edgeStart), new Vector2(edgeStart, 0), new Vector2(0, edgeStart), });

        cubeMesh.uv = meshUV;
    }

    private void SetTrianglesToUVs(int[] triangleNums, Vector2[] uvArray, Vector2[] newUVValues)
    {
        SetTrianglesToUVs(triangleNums, uvArray, newUVValues, Vector2.zero);   
    }

    private void SetTrianglesToUVs(int[] triangleNums, Vector2[] uvArray, Vector2[] newUVValues, Vector2 uvOffset)
    {
        for(var i = 0; i < triangleNums.Length; i++)
        {
            var triangleNum         = triangleNums[i];
            // Triangles are stored as three consecutive vertex indices, so triangle t uses entries
            // 3t to 3t+2.
            var indexInTrianglesSet = triangleNum * 3;

            for(var j = 0; j < 3; j++)
            {
                var vertexIndex     = cubeMeshTriangles[indexInTrianglesSet+j];
                uvArray[vertexIndex] = newUVValues[j] + uvOffset;
            }
        }
    }

    public Vector3[] ApplyEdgeExtension(float edgeExtension, bool applyToCachedVertices = false)
    {
        CacheMeshProperites();

        var copyOfCubeMeshVertices  = (Vector3[]) cubeMeshVertices.Clone();

        // 0.48 lies just inside a unit cube's faces at ±0.5, so a coordinate beyond it marks the
        // vertex as lying on that face.
        var cubeScale               = Vector3.one * 0.48f;

        for(var i = 0; i < copyOfCubeMeshVertices.Length; i++)
        {
            // Axes are checked in the order x, y, z, only the first match applies, and the
            // vertex's other two coordinates are multiplied. Example: (0.5, 0.3, -0.2) with an
            // edgeExtension of 0.9 becomes (0.5, 0.27, -0.18). Vertices inside ±0.48 on every axis
            // are left unchanged.
            if(copyOfCubeMeshVertices[i].x < -cubeScale.x || copyOfCubeMeshVertices[i].x > cubeScale.x)
            {
                copyOfCubeMeshVertices[i].y *= edgeExtension;
                copyOfCubeMeshVertices[i].z *= edgeExtension;
            }
            else if(copyOfCubeMeshVertices[i].y < -cubeScale.y || copyOfCubeMeshVertices[i].y > cubeScale.y)
            {
                copyOfCubeMeshVertices[i].x *= edgeExtension;
                copyOfCubeMeshVertices[i].z *= edgeExtension;
            }
            else if(copyOfCubeMeshVertices[i].z < -cubeScale.z || copyOfCubeMeshVertices[i].z > cubeScale.z)
            {
                copyOfCubeMeshVertices[i].x *= edgeExtension;
                copyOfCubeMeshVertices[i].y *= edgeExtension;
            }
        }

        cubeMesh.vertices = copyOfCubeMeshVertices;

        // Storing the result in the cache makes later ApplyScale and ApplyEdgeExtension calls
        // start from this shape.
        if (applyToCachedVertices)
        {
            cubeMeshVertices = copyOfCubeMeshVertices;
        }

        // When applyToCachedVertices is set, the returned array is the cache itself, so editing it
        // changes the base for later calls.
        return copyOfCubeMeshVertices;
    }
}
