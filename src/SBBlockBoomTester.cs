using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SBBlockBoomTester : SBBlockExplosionController {
  public GameObject PositioningGameObject;
  public Transform sourceEmittersTransform;
  public MeshRenderer cubeVertexColorTest;
  private SBBlockController currentBlock;
  /// <summary>
  /// Hit points given to each spawned block's model.
  /// </summary>
  public float hitPoints = 0.5f;

  /// <summary>
  /// Emitter clones from the last release, destroyed when L is next pressed.
  /// </summary>
  List<GameObject> gameObjectsCreated = new List<GameObject>();

	/// <summary>
	/// Replaces the base Start. Looping is turned off on the templates before any cloning, so the
	/// clones inherit it, and the template holder is hidden.
	/// </summary>
	override public void Start () {
    // Ensure all emitters are NOT looping:
    foreach (Transform emitterTransform in sourceEmittersTransform) {
      emitterTransform.GetComponent<ParticleSystem>().loop = false;
    }

    sourceEmittersTransform.gameObject.SetActive(false);
	}

	void Update () {
    KeyCode fireKey = KeyCode.L;

    if (Input.GetKeyDown(fireKey)) {
      // Set block as invisible:
      PositioningGameObject.SetActive(false);

      // destroy old if any:
      foreach (GameObject obj in gameObjectsCreated) {
        Destroy(obj);
      }

      // Create block for positioning:
      GameObject newBlockObj = GameObject.Instantiate(SBObjectCache.SharedInstance.BlockObjectPool.NewObjectInstance().gameObject);
      currentBlock = newBlockObj.GetComponent<SBBlockController>();
      currentBlock.InitWithModel(new SBBlockModel(Vector3.zero, Vector3.zero, PositioningGameObject.transform.localScale, hitPoints));

      SFUnityTransformUtilities.CopyPositionRotationToTargetFromSource(currentBlock.gameObject, PositioningGameObject, Space.World);
    } else if (Input.GetKeyUp(fireKey)) {

      int startIdx = 0;
      foreach (Transform emitterTransform in sourceEmittersTransform) {
        // Each clone takes the block's world position and rotation.
        Transform newEmitter = GameObject.Instantiate(emitterTransform, currentBlock.transform.position, currentBlock.transform.rotation);
        gameObjectsCreated.Add(newEmitter.gameObject);

        // Which field a clone fills depends on child order: ghosting, explosion, mesh, then
        // reflection. A fifth child only logs an error.
        if (startIdx == 0) {
          ghostingParticleEmitter = newEmitter.GetComponent<ParticleSystem>();
        } else if (startIdx == 1) {
          explosionParticleEmitter = newEmitter.GetComponent<ParticleSystem>();
        } else if (startIdx == 2) {
          explosionMeshEmitter = newEmitter.GetComponent<ParticleSystem>();
        } else if (startIdx == 3) {
          explosionReflectionEmitter = newEmitter.GetComponent<ParticleSystem>();
        } else {
          Debug.LogError("eh?", newEmitter.gameObject);
        }
        startIdx++;
      }

      // Runs after all four emitter fields are set and before the block is destroyed, because it
      // reads currentBlock.
      SetupFromBlock(currentBlock);

      // immediate start:
      StartCoroutine(DelayedShowCube());
      Destroy(currentBlock.gameObject);
    }
	}

  IEnumerator DelayedShowCube() {
    yield return SFTimeController.WaitForSeconds(0.8f, true);

    if (currentBlock == null) {
      PositioningGameObject.SetActive(true);
    }
  }

  /// <summary>
  /// Replaces the cube's mesh with four triangles, each with its own three vertices (12 in all), so
  /// normals stay flat per face. The base has side 1 in the y=0 plane and the apex is at height
  /// sqrt(0.75).
  /// </summary>
  private void CreateTetrahedron() {
    GameObject cubeGameObject = cubeVertexColorTest.gameObject;
    MeshFilter meshFilter= cubeGameObject.GetComponent<MeshFilter>();

    Mesh newMesh = meshFilter.mesh = new Mesh();

    Vector3 zeroOneVec = new Vector3(0f, 0f, 0f);
    Vector3 zeroOneTwoVec = new Vector3(1f, 0f, 0f);
    Vector3 zeroOneFiveTwoVec = new Vector3(0.5f, 0f, Mathf.Sqrt(0.75f));
    Vector3 zeroSixTwoVec = new Vector3(0.5f, Mathf.Sqrt(0.75f), Mathf.Sqrt(0.75f)/3);

    newMesh.Clear();
    newMesh.vertices = new Vector3[]{zeroOneVec, zeroOneTwoVec, zeroOneFiveTwoVec,
                                     zeroOneVec, zeroOneFiveTwoVec, zeroSixTwoVec,
                                     zeroOneFiveTwoVec, zeroOneTwoVec, zeroSixTwoVec,
                                     zeroOneVec, zeroSixTwoVec, zeroOneTwoVec};
    newMesh.triangles = new int[]{0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11};

    newMesh.RecalculateNormals();
    newMesh.RecalculateBounds();

    newMesh.Optimize();
  }

}
