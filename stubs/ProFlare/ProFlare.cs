// Stand-in for the ProFlares asset's ProFlare component (a lens flare on a camera rig): it holds
// the flare's scale, tint, occlusion settings and elements. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class ProFlare : MonoBehaviour
{
    public float GlobalScale = 100f;
    public Color GlobalTintColor = Color.white;
    public bool RaycastPhysics;
    public LayerMask mask;
    public bool useDistanceFade;
    public List<ProFlareElement> Elements = new List<ProFlareElement>();
}
