using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.Advertisements;

public class SBLevelDataSixthSet : MonoBehaviour {

}
