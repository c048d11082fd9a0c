using UnityEngine;

// A mono behaviour used to manage specific tutorials
//
public class SBGameAreaSpecificTutorialMonoBehaviour : SFUnityMonoBehaviour
{
}
