/*
 * Animates a small galaxy: the whole object spins, each child of OrbLayer orbits on its own pivot
 * at a speed that falls with distance, and callers can speed up the implosion, scale emission, and
 * detonate to stop emission and spinning.
 */
using UnityEngine;

public class SBMiniGalaxyController : MonoBehaviour {

    public float mainRotationSpeed = -15;
    public float orbLayerRotationSpeed = -55;

    public ParticleSystem GalaxyCore;
    public ParticleSystem GalaxyCloud;

    public GameObject OrbLayer;
    private GameObject[] orbitLayers;
	private ParticleSystem[] orbEmitters;
    private float[] orbitRadii;

	private bool didDetonate = false;

	// Use this for initialization
	void Start () {

		this.orbitLayers = new GameObject[OrbLayer.transform.childCount];
		this.orbitRadii = new float[OrbLayer.transform.childCount];
		this.orbEmitters = new ParticleSystem[OrbLayer.transform.childCount];

		// Children are collected first because reparenting them below removes them from OrbLayer
		// and would shift the GetChild indices.
		System.Collections.Generic.List<GameObject> gameObjects = new System.Collections.Generic.List<GameObject>();
		for (int i = 0; i < orbitLayers.Length; i++) {
			gameObjects.Add(OrbLayer.transform.GetChild(i).gameObject);
		}

        for (int i=0; i<gameObjects.Count; i++)
        {
            Transform tiedTransform = gameObjects[i].transform;
            // Each pivot sits at this object's origin with no rotation, so rotating it swings the
            // child around the centre, and the child's distance from the pivot becomes its orbit
            // radius.
            GameObject currObj = new GameObject("OrbitLayer" + i);
            currObj.transform.parent = this.transform;
            currObj.transform.localPosition = Vector3.zero;
            currObj.transform.localRotation = Quaternion.identity;
            tiedTransform.parent = currObj.transform;
            this.orbitLayers[i] = currObj;    
            this.orbitRadii[i] = tiedTransform.localPosition.magnitude;
			this.orbEmitters[i] = tiedTransform.GetComponent<ParticleSystem>();
		}

	}
	
	// Update is called once per frame
	void Update () {

		if (didDetonate) {
			return;
		}

		transform.Rotate(0, mainRotationSpeed * SFTime.menuDeltaTime, 0, Space.Self);

		for (int i = 0; i < orbitLayers.Length; i++) {
			GameObject currLayer = orbitLayers[i];
			// Dividing by the radius to the power 1.5 slows outer layers: radius 4 gives 8, so -55
			// becomes about -6.9 per unit of menu time.
			float d = Mathf.Sqrt(Mathf.Pow(orbitRadii[i], 3));
			currLayer.transform.Rotate(0, (orbLayerRotationSpeed / d) * SFTime.menuDeltaTime, 0, Space.Self);
		}

	}

	public void SetImplosionPerentage(float percentage) {
		// Percentage 0 restores -15, -55 and playback 1; percentage 1 gives -440, -540 and
		// playback 5. After detonation Update no longer applies these rotation speeds.
		this.mainRotationSpeed = -15 - percentage * 425;
		this.orbLayerRotationSpeed = -55 - percentage * 485;

		this.GalaxyCore.playbackSpeed = 1.0f + percentage * ( 5.0f - 1.0f );
		this.GalaxyCloud.playbackSpeed = 1.0f + percentage * ( 5.0f - 1.0f );


	}
	public void SetEmissionPercentage(float percentage) {

		if (didDetonate) {
			SFDebug.LogWarning("Can't set emission after detonation", null);
			return;
		}

		GalaxyCore.SetEmissionRateSF(200 * percentage);
		GalaxyCloud.SetEmissionRateSF(400 * percentage);
		for (int i = 0; i < orbEmitters.Length; i++) {
			orbEmitters[i].SetEmissionRateSF(73 * percentage);
		}
	}

	public void DetonateGalaxy() {

		if (didDetonate) {
			return;
		}

		// Emission is zeroed before the flag is set, since SetEmissionPercentage refuses to run
		// once didDetonate is true.
		this.SetEmissionPercentage(0.0f);

		didDetonate = true;
	}

}
