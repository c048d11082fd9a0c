// Stand-in for the Detonator explosion framework's fireball part: it holds its drawing options.
using UnityEngine;

public class DetonatorFireball : MonoBehaviour
{
    public bool drawFireballB = true;
    public bool drawFireShadow = true;
}
