using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class SFRealTimeParticleSystemController : MonoBehaviour
{   
    //This is set so real time particles can have animations
    //It allows the game to be paused and the particles can still animate
    ParticleSystem pSystem;
    bool hasStartedPlaying;

	public void Awake()
	{
		pSystem = gameObject.GetComponent<ParticleSystem>();
	}

	public void Play()
    {
        pSystem.Simulate(Time.unscaledDeltaTime, true, restart:true);
	}

    public void Update()
    {
        if (SFTimeController.SharedInstance.Paused && pSystem.isPlaying || hasStartedPlaying)
        {
            hasStartedPlaying = true;
            pSystem.Simulate(Time.unscaledDeltaTime, true, restart:false);
        }
    }
}
