using UnityEngine;
using DG.Tweening;

public partial class SBLevelDataThirdMidcoreSet : MonoBehaviour
{
}
