/*
 * Builds a two-line curved 3D title, one word above and one below this object, bending the words
 * along circles that curve in opposite directions and then tilting them apart. Start builds it
 * once. With constantlyUpdate on, Update destroys the pair and rebuilds it, so inspector values
 * can be tuned while running.
 */
using UnityEngine;

public class SBMarketingStuffController : MonoBehaviour {

	public bool constantlyUpdate;
	public Material TextMaterial;


	SF3DTextGameObject SuperBallText;
	SF3DTextGameObject GalacticText;
	public float spacing = 1.2f;
	public float size = 1.5f;
	public float verticalWordSpacing = 2;

	public float circularRadius = 8;
	public float circularScalar = 1;
	public float postWordRotation = 32;
	public float galacticDepthOffset = 1.5f;
	public float galacticRotationOffset = -10;

	void Start() {
		SetupStuff();
	}

	void Update() {
		// The modulo limits rebuilds to one in every ten frames, since each rebuild recreates
		// every letter object.
		if (constantlyUpdate && Time.frameCount % 10 == 0 ) { 
			SetupStuff();
		}
	}

	void SetupStuff() {
		if (SuperBallText != null) {
			Destroy(SuperBallText.gameObject);
			Destroy(GalacticText.gameObject);
		}

		SF3DTextController.SharedInstance.resolutionScalar = 100;
		SuperBallText = SF3DTextController.SharedInstance.New3DTextWithString("SuperBall", SBUITextType.NormalBright, SBTextAlignment.Center, size, spacing, 0);
		SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(SuperBallText.gameObject, gameObject);
		SuperBallText.transform.localPosition = new Vector3(0,verticalWordSpacing,0);
		SuperBallText.SetAllLettersToMaterial(TextMaterial);
		
		GalacticText = SF3DTextController.SharedInstance.New3DTextWithString("Galactic", SBUITextType.NormalBright, SBTextAlignment.Center, size, spacing, 0);
		SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(GalacticText.gameObject, gameObject);
		// Mirrors the first word across the parent's y axis: with verticalWordSpacing 2, SuperBall
		// sits at y 2 and Galactic at y -2.
		GalacticText.transform.localPosition = new Vector3(SuperBallText.transform.localPosition.x,-SuperBallText.transform.localPosition.y,SuperBallText.transform.localPosition.z);
		GalacticText.SetAllLettersToMaterial(TextMaterial);

		SetTextToSphericalBend(SuperBallText, circularRadius, circularScalar);
		SetTextToSphericalBend(GalacticText, circularRadius, -circularScalar);

		// 360 - 32 = 328 degrees tilts the top word back by 32 around x; the bottom word gets 32 +
		// (-10) = 22 degrees the other way.
		SuperBallText.transform.localRotation = Quaternion.Euler(360 - postWordRotation,0,0);
		GalacticText.transform.localRotation = Quaternion.Euler(postWordRotation + galacticRotationOffset,0,0);

		GalacticText.transform.Translate(0,0,galacticDepthOffset);



	}

	void SetTextToSphericalBend(SF3DTextGameObject textGameObj, float radius, float scalar) {
		for (int i = 0; i < textGameObj.LetterGameObjects.Count; i++) {
			Vector3 circularCenter = new Vector3(0, -radius, 0);

			SF3DTextLetterGameObject letter = textGameObj.LetterGameObjects[i];
			float xPos = letter.transform.localPosition.x;

			// For radius 8 and a letter at x 4.8: 64 - 23.04 = 40.96, whose root is 6.4, so the
			// letter moves by scalar * (6.4 - 8), which is -1.6 for scalar 1. Letters farther out
			// than the radius give a negative value and keep their height.
			float firstPart = (radius * radius) - (xPos * xPos);
			if (firstPart >= 0) {
				letter.transform.Translate(0,scalar * (Mathf.Sqrt(firstPart) - radius),0);
			}
			letter.transform.localRotation = Quaternion.LookRotation(Vector3.forward, (letter.transform.localPosition - circularCenter).normalized);

			// With a negative scalar the word curves the other way while the center stays below,
			// so the z tilt is negated to mirror it.
			if (scalar < 0) {
				letter.transform.localRotation = Quaternion.Euler(letter.transform.localEulerAngles.x,
				                                                  letter.transform.localEulerAngles.y,
				                                                  - letter.transform.localEulerAngles.z);
			}
		}
	}

}
