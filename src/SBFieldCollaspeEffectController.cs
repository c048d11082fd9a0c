/*
 * Switches wind zones to match a collapse effect: Implosion turns on the inward zone,
 * ExplosionStrong the strong outward one, and any other type leaves both off.
 */
using UnityEngine;

public class SBFieldCollaspeEffectController : SFUnityMonoBehaviour {

	//sets up strong colapse wind zones depending on if it should be explosion or implosion
	public GameObject WindZoneIn;
	public GameObject WindZoneOutStrong;

	public void SetupForCollaspeEffectType (SBFieldCollaspeEffectType effectType) {

		// If either zone is missing nothing is changed, while DisableAllWindZones still turns off
		// whichever one exists.
		if (WindZoneIn == null || WindZoneOutStrong == null) {
			SFDebug.LogWarning("can't, one or more wind zones are null", null);
			return;
		}

		WindZoneIn.SetActive(false);
		WindZoneOutStrong.SetActive(false);

		if (effectType == SBFieldCollaspeEffectType.Implosion) {
			WindZoneIn.SetActive(true);
		}
		else if (effectType == SBFieldCollaspeEffectType.ExplosionStrong) {
			WindZoneOutStrong.SetActive(true);
		}
	}

	public void DisableAllWindZones() {
		if (WindZoneIn != null) {
			WindZoneIn.SetActive(false);
		}
		if (WindZoneOutStrong != null) {
			WindZoneOutStrong.SetActive(false);
		}
	}

}
