/*
 * Fades a sprite's alpha by how far along z it lies past referenceTransform, peaking midway and
 * reaching zero at either end.
 */
using UnityEngine;


public class SBMenuFloatingSpriteController : MonoBehaviour {

    public Transform referenceTransform;

    void Start() {
    
    }

    void Update() {
        if (referenceTransform != null) {

            float distance = this.transform.position.z - referenceTransform.position.z;
            float alpha = 0.0f;
            float maxAlpha = 0.55f;
            float whenStartedLoweringAlphaDistance = 8.0f;
            // Alpha rises linearly to 0.275 at distance 4 and falls back to 0 at 8. Distance 6
            // gives (1 - 0.75) * 0.55 = 0.1375, and 8 or more gives 0.
            if (distance < whenStartedLoweringAlphaDistance) {
                float halfDistance = whenStartedLoweringAlphaDistance / 2;
                if (distance > halfDistance) {
                    alpha = (1.0f - distance/whenStartedLoweringAlphaDistance) * maxAlpha;
                } else {
                    alpha = (distance/whenStartedLoweringAlphaDistance) * maxAlpha;
                }
            }
            GetComponent<Renderer>().material.color = new Color(1.0f,1.0f, 1.0f, alpha);
        }
    }
}
