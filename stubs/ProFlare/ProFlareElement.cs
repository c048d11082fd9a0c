// Stand-in for the ProFlares asset's ProFlareElement: one sprite of a flare, holding its tint.
using UnityEngine;

[System.Serializable]
public class ProFlareElement
{
    public Color ElementTint = Color.white;
}
