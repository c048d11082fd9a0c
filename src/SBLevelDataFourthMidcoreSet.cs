using UnityEngine;

public partial class SBLevelDataFourthMidcoreSet : MonoBehaviour
{
}
