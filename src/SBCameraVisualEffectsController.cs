/*
 * Places nebula planes at the spawn distance with a random offset, moves them down local depth
 * with a small outward drift and a slow spin, fades them by depth, and hides them once they reach
 * zero depth so they can be reused. Each frame a countdown runs; when it expires, a plane is taken
 * from the pool or created. Then every pooled plane is advanced. The plane wrapper reads its spawn
 * settings from the controller it holds, so those public fields shape each reset.
 */
using System.Collections.Generic;
using UnityEngine;

class SBNebulaPlaneInfo {

    SBCameraVisualEffectsController effectsController;

    public SBNebulaPlaneInfo(GameObject nebulaPlaneModel, SBCameraVisualEffectsController effectsControllerIn) {

        NebulaPlane = GameObject.Instantiate(nebulaPlaneModel);
        effectsController = effectsControllerIn;

        Reset();

    }

    public GameObject NebulaPlane { get; set;}
    public Vector2 OffsetDrift { get; set; }

    public bool IsEnabled { get { return NebulaPlane.activeInHierarchy; } }
    public void Disable() {
        NebulaPlane.SetActive(false);
    }

    public void Reset() {

        NebulaPlane.SetActive(true);

        // The offset is a random point inside the ellipse, and its normalized direction becomes
        // the drift, so planes spread outward from the centre; a point at the origin gives zero
        // drift.
        Vector2 newPos = SFMath.RandomPointWithinEllipse(effectsController.nebularRandomOffset);
        NebulaPlane.transform.position = new Vector3(newPos.x, newPos.y,effectsController.nebularSpawnDist);
        OffsetDrift = newPos.normalized;
        NebulaPlane.transform.RotateAround(Vector3.forward, SFMath.RandomEulerAngle());

    }

}

public class SBCameraVisualEffectsController : MonoBehaviour {

    public GameObject nebulaCloudGameObject;
    public GameObject nebulaPlane;

    public float speedFactor = 5.0f;

    public float spawnDelay = 0.5f;
    public float nebularSpawnDelayRandomFactor = 0.2f;
    public Vector2 nebularRandomOffset = new Vector2(2.5f, 1.5f);
    public float nebularDriftFactor = 1.0f;
    public float nebularAlpha = 0.5f;
    public float nebularPlaneRotationFactor = 0.1f;
    public float nebularSpawnDist = 8.0f;

    float timeToNextNebulaSpawnTime;

    List<SBNebulaPlaneInfo> nebulaPlaneInfos = new List<SBNebulaPlaneInfo>();

    void Start () {
    
    }


    void Update () {

        UpdateNebulaPlanes();
    }

    void UpdateNebulaPlanes() {

        timeToNextNebulaSpawnTime -= SFTime.menuDeltaTime;
        if(timeToNextNebulaSpawnTime <= 0) {

            // With the defaults of 0.5 and 0.2, the next spawn comes after a random time between
            // 0.3 and 0.7.
            timeToNextNebulaSpawnTime = SFMath.RandomWithinRange(spawnDelay - nebularSpawnDelayRandomFactor, spawnDelay + nebularSpawnDelayRandomFactor);
            SpawnNewNebulaPlane();

        } 

        foreach(SBNebulaPlaneInfo planeInfo in nebulaPlaneInfos) {
            UpdateNebulaPlaneInfo(planeInfo);
        }

    }

    SBNebulaPlaneInfo SpawnNewNebulaPlane()
    {

        SBNebulaPlaneInfo nebulaPlaneInfo = null;

        // The first disabled plane is reused, so a new one is instantiated and parented only when
        // none is free, and the pool never shrinks.
        foreach(var existingPlaneInfo in nebulaPlaneInfos) {
            if(!existingPlaneInfo.IsEnabled) {
                existingPlaneInfo.Reset();
                nebulaPlaneInfo = existingPlaneInfo;
                break;
            }
        }

        if(nebulaPlaneInfo == null) {
            nebulaPlaneInfo = new SBNebulaPlaneInfo(this.nebulaPlane, this);
            nebulaPlaneInfo.NebulaPlane.transform.parent= transform;
            nebulaPlaneInfos.Add(nebulaPlaneInfo);
        }

        return nebulaPlaneInfo;
    }

    void UpdateNebulaPlaneInfo(SBNebulaPlaneInfo planeInfo) {

        if(!planeInfo.IsEnabled) {
            // a disabled planeinfo is already cleaned up and ready to be recycled
            return;
        }

        GameObject nebulaPlane = planeInfo.NebulaPlane;

        nebulaPlane.transform.Translate(
            planeInfo.OffsetDrift.x * nebularDriftFactor * SFTime.menuDeltaTime, 
            planeInfo.OffsetDrift.y * nebularDriftFactor * SFTime.menuDeltaTime, 
            -speedFactor * SFTime.menuDeltaTime);

        nebulaPlane.transform.RotateAround(Vector3.forward, nebularPlaneRotationFactor * SFTime.menuDeltaTime);

        float z = nebulaPlane.transform.localPosition.z;
        if (z > 0) {
            float maxNebularAlpha = nebularAlpha;

            float localMaxRange = nebularSpawnDist;
            float halfWayPoint = localMaxRange / 2.0f;
            float alpha = 0.0f;
            if (z < localMaxRange) {
                if (z > halfWayPoint) {
                    // Alpha is a triangle over depth that peaks at the halfway point. With a spawn
                    // distance of 8 and an alpha of 0.5: z=6 gives 0.125, z=4 gives 0.25, z=2
                    // gives 0.125, and z of 8 or more stays 0.
                    alpha =  (1.0f - (z / localMaxRange)) * maxNebularAlpha;
                }
                else {
                    alpha = (z / localMaxRange) * maxNebularAlpha;
                }
                
            }

            nebulaPlane.GetComponent<Renderer>().material.color = new Color(1, 1, 1, alpha);
        } else {
            // At zero depth or beyond, the plane is hidden, which marks it free for the next
            // spawn.
            planeInfo.Disable();
        }
            
    }
}
