// Stand-in for the Detonator explosion framework's heat-wave part: only switched on and off.
using UnityEngine;

public class DetonatorHeatwave : MonoBehaviour { }
