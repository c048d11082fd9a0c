/*
 * Collects the particle systems on this object and on its direct children once in Start, then sets
 * their playbackSpeed to the inspector value every frame. Grandchildren and systems added later
 * are not included.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiscParticleSystemModifier : MonoBehaviour {
  public float playbackSpeed = 1f;

  private List<ParticleSystem> particleSystems = new List<ParticleSystem>();

  void Start () {
    Debug.LogWarning("MiscParticleSystemModifier being alloc'd!", this.gameObject);
    if (GetComponent<ParticleSystem>() != null) {
      particleSystems.Add(GetComponent<ParticleSystem>());
    }
    foreach (Transform trans in transform) {
      if (trans.gameObject.GetComponent<ParticleSystem>() != null) {
        particleSystems.Add(trans.gameObject.GetComponent<ParticleSystem>());
      }
    }
  }

  void Update() {
    foreach (ParticleSystem pSys in particleSystems) {
      pSys.playbackSpeed = playbackSpeed;
    }
  }
}
