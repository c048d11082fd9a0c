// Stand-in for the legacy Standard Assets Water script (reflective and refractive water), with the
// update-skip fields this project added to its copy: it holds its settings. Nothing is rendered.
using UnityEngine;

public class Water : MonoBehaviour
{
    public int m_TextureSize = 256;
    public LayerMask m_ReflectLayers = -1;
    public LayerMask m_RefractLayers = -1;
    public int m_reflectUpdateSkips;
    public int m_refractUpdateSkips;
    public bool forceConstantUpdates;
}
