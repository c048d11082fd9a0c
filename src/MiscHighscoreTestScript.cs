/*
 * Runs in edit mode and recomputes finalScore and estimatedTimeToFinish from the inspector inputs
 * on every update.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MiscHighscoreTestScript : MonoBehaviour {

  public float durationInSeconds = 0f;
  public float destroyableBlocksTotalHitpoints = 0f;
  public int nonDestroyableBlocks = 0;
  public float weaponAccuracy = 0f;
  public int ballMisses = 0;
  public int levelRetries = 0;
  public float estimatedTimeToFinish = 0f;
  public int finalScore;


	void Update () {

    // Skips the update on negative counts or non-positive hit points or duration, which also keeps
    // the time division below from dividing by zero.
    if (ballMisses < 0 || levelRetries < 0 || destroyableBlocksTotalHitpoints <= 0
        || durationInSeconds <= 0) {
      return;
    }

    float scoreBase = Mathf.Clamp(destroyableBlocksTotalHitpoints + 10 * nonDestroyableBlocks, 1f, 10000f);
    float estTimeToFinish = Mathf.Clamp(scoreBase * 5f * 1f, 20f, 120f);

    float missesScalar = 1f + ( 1f/(ballMisses +1) );

    float retryScalar = 1f / (levelRetries + 1);

    float accuracyScalar = 1f + Mathf.Clamp(weaponAccuracy / 2f, 0f, 0.5f);

    // Impacts the new score based on what our time actually is versus the estimated time:
    float deltaTimeScalar = 1f + Mathf.Clamp((estTimeToFinish/durationInSeconds), 0f, 3f);


    // For example, 20 hit points, no misses or retries, accuracy 0.5 and a duration of 50 give an
    // estimate of 100 and 20×10×2×1×3×1.25 = 1500.
    float resultNumber = scoreBase * 10f * missesScalar * retryScalar * deltaTimeScalar * accuracyScalar;

    estimatedTimeToFinish = estTimeToFinish;
    finalScore = Mathf.CeilToInt(resultNumber);
	}
}
