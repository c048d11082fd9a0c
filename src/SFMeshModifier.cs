/*
 * Skews a mesh once, in Start, by applying a fixed list of rules. Each rule picks an axis, a
 * threshold and a direction, and multiplies that coordinate of every vertex on the matching side
 * of the threshold. The vertices are copied out of the mesh instance, changed and assigned back.
 */
using UnityEngine;

// This is a simple class that takes in a mesh and skews any of it's vertecies above or below a certain position by a constant 
// Currently only useful for creating world boundaries, untill a more general system is created
public struct SFMeshScalarSkewElement
{
    /// <summary>
    /// The values 0, 1 and 2 select x, y and z through the Vector3 indexer.
    /// </summary>
    public int vector3Index;
    /// <summary>
    /// True matches coordinates at or above boundEdge and false matches those at or below it; both
    /// tests include the bound.
    /// </summary>
    public bool greaterThan;
    public float boundEdge;
    public float scalar;

    public SFMeshScalarSkewElement(int vecIdx, bool greater, float bound, float scale)
    {
        this.vector3Index = vecIdx;
        this.greaterThan  = greater;
        this.boundEdge    = bound;
        this.scalar       = scale;
    }
}

public class SFMeshModifier : MonoBehaviour
{
    void Start()
    {
        // Rules run in order for each vertex, so each one sees the coordinate as already changed
        // by earlier rules, and a bound of -999 reaches nearly every vertex. Example: z = -0.2
        // becomes -0.1 after rule 1, -0.055 after rule 3 and -0.4125 after rule 7; y = -0.5
        // becomes -0.375 after rule 4 and -3.375 after rule 6.
        SFMeshScalarSkewElement[] meshSkews = {
                                                //@@ Stretch the back walls:
                                                new SFMeshScalarSkewElement(2,false,0.0f,0.5f),

                                                //@@ Stretch areas below the ground
                                                new SFMeshScalarSkewElement(1,true,-0.01f,0.67f),

                                                // @@ Pick up the hooks in the back
                                                new SFMeshScalarSkewElement(2,true,-999.0f,0.55f),

                                                // @@@ Make things a little thicker
                                                new SFMeshScalarSkewElement(1,true,-999.0f,0.75f),

                                                // @@@ STretch the roof
                                                new SFMeshScalarSkewElement(0,true,-999.0f, 10f),

                                                // @@ Stretch up the walls
                                                new SFMeshScalarSkewElement(1,true,-999.0f, 9f),

                                                // @@ Thicken the walls:
                                                new SFMeshScalarSkewElement(2,true,-999.0f,7.5f),
                                   };
       ModifyMeshWithSkewElements(meshSkews);
    }

    private void ModifyMeshWithSkewElements(SFMeshScalarSkewElement[] skewElements)
    {
        ModifyMeshWithSkewElements(gameObject.GetComponent<MeshFilter>().mesh, skewElements);
    }

    private void ModifyMeshWithSkewElements(Mesh mesh, SFMeshScalarSkewElement[] skewElements)
    {
        // Modify the vertices of the Mesh:
        var meshVertices = mesh.vertices;

        ModifyMeshVerticesWithSkewElements(meshVertices, skewElements);

        // Mesh.vertices returns a copy, so this assignment is what updates the mesh.
        mesh.vertices = meshVertices;
    }

    private void ModifyMeshVerticesWithSkewElements(Vector3[] vertices, SFMeshScalarSkewElement[] skewElements)
    {
        for(var v = 0; v < vertices.Length; v++)
        {
            foreach(var skewElement in skewElements)
            {
                if(skewElement.greaterThan)
                {
                    if(vertices[v][skewElement.vector3Index] >= skewElement.boundEdge)
                        vertices[v][skewElement.vector3Index] *= skewElement.scalar;
                }
                else
                {
                    if(vertices[v][skewElement.vector3Index] <= skewElement.boundEdge)
                        vertices[v][skewElement.vector3Index] *= skewElement.scalar;
                }
                      
            }
        }
    }
}
