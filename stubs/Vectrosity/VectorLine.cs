// Stand-in for Vectrosity's VectorLine (the line-drawing plug-in): it keeps the line's points,
// width and material, and gives each line a real GameObject with a MeshRenderer holding the
// material. Nothing is drawn, so the colours, line type, joins, end caps and automatic drawing the
// game asks for are not kept.
using UnityEngine;
namespace Vectrosity
{
    public class VectorLine
    {
        public static bool useMeshLines, useMeshPoints, useMeshQuads;

        static LineManager manager;

        readonly Vector3[] points;
        readonly GameObject lineObject;
        Material lineMaterial;
        float width;
        bool isActive = true;
        string capName;

        public VectorLine(string name, Vector3[] points, Material material, float width) : this(name, points, null, material, width, LineType.Discrete, Joins.None) { }
        public VectorLine(string name, Vector3[] points, Material material, float width, LineType lineType) : this(name, points, null, material, width, lineType, Joins.None) { }
        public VectorLine(string name, Vector3[] points, Material material, float width, LineType lineType, Joins joins) : this(name, points, null, material, width, lineType, joins) { }
        public VectorLine(string name, Vector3[] points, Color[] colors, Material material, float width, LineType lineType) : this(name, points, colors, material, width, lineType, Joins.None) { }
        VectorLine(string name, Vector3[] points, Color[] colors, Material material, float width, LineType lineType, Joins joins)
        {
            this.points = points;
            this.width = width;
            lineObject = new GameObject("Vector " + name);
            lineObject.AddComponent<MeshFilter>().mesh = new Mesh();
            lineObject.AddComponent<MeshRenderer>();
            this.material = material;
        }

        // The array the line was made with, written in place by its owner.
        public Vector3[] points3 => points;
        public GameObject vectorObject => lineObject;
        public Material material
        {
            get => lineMaterial;
            set { lineMaterial = value; lineObject.GetComponent<Renderer>().material = value; }
        }
        public float lineWidth { get => width; set => width = value; }
        public bool active
        {
            get => isActive;
            set { isActive = value; lineObject.GetComponent<Renderer>().enabled = value; }
        }
        public string endCap { get => capName; set => capName = value; }

        public static LineManager lineManager
        {
            get
            {
                if (manager == null) manager = new GameObject("LineManager").AddComponent<LineManager>();
                return manager;
            }
        }

        // segments + 1 points around origin, in the plane facing up, the last closing the loop.
        public void MakeCircle(Vector3 origin, Vector3 up, float radius, int segments)
        {
            Quaternion facing = Quaternion.LookRotation(up);
            for (int i = 0; i <= segments; i++)
            {
                float angle = 2f * Mathf.PI * i / segments;
                points[i] = origin + facing * new Vector3(Mathf.Cos(angle) * radius, Mathf.Sin(angle) * radius, 0f);
            }
        }
        public void Draw3DAuto(Transform transform) { }
        public void StopDrawing3DAuto() { }
        public void SetColorsUnity4WithInternalStructure(Color32[] colors) { }

        public static void SetEndCap(string name, EndCap capType, Material material, Texture2D texture) { }
        public static void Destroy(ref VectorLine line)
        {
            if (line != null) Object.Destroy(line.lineObject);
            line = null;
        }
    }

    // Holds the lines' objects in the scene.
    public class LineManager : MonoBehaviour { }
}
