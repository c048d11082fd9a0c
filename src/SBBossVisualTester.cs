/*
 * In Start, makes three vertex colors of the tetrahedron mesh fully transparent. It then clones
 * the holder three times under the same parent, turning each copy a further 90 degrees about local
 * z to form a ring of four. That ring is duplicated under a new child holder of this object, which
 * is turned 180 degrees about y.
 */
using UnityEngine;
using System.Collections.Generic;

public class SBBossVisualTester : MonoBehaviour {

  public SFMeshCubeModifier cubeModifier;
  public GameObject tetrahderonHolder;
  public MeshFilter tetrahderonMeshFilter;

  void Start () {
    // Cut out portions?
    if (tetrahderonMeshFilter != null) {
      // Reading .mesh gives this filter its own mesh instance, so the color edit stays off the
      // shared asset; the colors array needs at least 8 entries.
      Mesh tetMesh = tetrahderonMeshFilter.mesh;
      Color[] meshColors = tetMesh.colors;
      Color transparent = new Color(0f, 0f, 0f, 0.00f);
      meshColors[0] = transparent;
      meshColors[3] = transparent;
      meshColors[7] = transparent;
      tetMesh.colors = meshColors;
    }

    if (tetrahderonHolder != null) {
      List<GameObject> tetsToMirror = new List<GameObject>();
      tetsToMirror.Add(tetrahderonHolder);

      for (int i=1; i<4; i++) {
        GameObject newTetHolder = GameObject.Instantiate(tetrahderonHolder);
        newTetHolder.transform.parent = tetrahderonHolder.transform.parent;

        // The local transform is copied first, so the rotations of 90, 180 and 270 degrees are
        // applied on top of the original's.
        SFUnityTransformUtilities.CopyFullTransformToTargetFromSource(newTetHolder, tetrahderonHolder, Space.Self);

        newTetHolder.transform.Rotate(0f, 0f, i*90);

        tetsToMirror.Add(newTetHolder);
      }

      GameObject reorganizeHolder = new GameObject("Second tet set");
      reorganizeHolder.transform.parent = transform;
      SFUnityTransformUtilities.LocalizeTransformToZero(reorganizeHolder);
      foreach (GameObject os in tetsToMirror) {
        // Every clone is made from the original holder but takes the local transform of its
        // counterpart in the ring.
        GameObject clone = GameObject.Instantiate(tetrahderonHolder);
        clone.transform.parent = reorganizeHolder.transform;
        SFUnityTransformUtilities.CopyFullTransformToTargetFromSource(clone, os, Space.Self);

      }
      reorganizeHolder.transform.Rotate(0f, 180f, 0f);

    }

	}

  void Update () {

	}
}
