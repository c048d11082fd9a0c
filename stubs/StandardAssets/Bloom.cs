// Stand-in for the legacy Standard Assets Bloom image effect: it holds its intensity. Nothing is
// rendered.
using UnityEngine;

public class Bloom : MonoBehaviour
{
    public float bloomIntensity = 0.5f;
}
