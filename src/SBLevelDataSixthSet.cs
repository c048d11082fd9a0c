using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.Advertisements;

public partial class SBLevelDataSixthSet : MonoBehaviour {

}
