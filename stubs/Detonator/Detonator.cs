// Stand-in for the Detonator explosion framework's Detonator component: it holds the options the
// game switches on an explosion prefab. Nothing is drawn.
using UnityEngine;

public class Detonator : MonoBehaviour
{
    public bool autoCreateLight = true;
    public bool autoCreateGlow = true;
    public bool autoCreateHeatwave = true;
}
