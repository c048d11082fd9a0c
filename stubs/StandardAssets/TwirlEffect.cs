// Stand-in for the legacy Standard Assets Twirl image effect: it holds its angle, centre and
// radius. Nothing is rendered.
using UnityEngine;

public class TwirlEffect : MonoBehaviour
{
    public float angle = 50f;
    public Vector2 center = new Vector2(0.5f, 0.5f);
    public Vector2 radius = new Vector2(0.3f, 0.3f);
}
