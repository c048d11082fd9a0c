/*
 * Abstract base for a shot that charges up before launch. A main fire emitter grows, two dot
 * emitters swing inward, and the charge audio rises in pitch. Awake records the main and left dot
 * emitters' authored rate, size and speed as "full" values, then zeroes emission and disables the
 * collider so the shot starts uncharged. Callers drive charging through
 * SetChargeDurationPercentage against the subclass's ReadyChargeDuration, and raise the speed
 * phase through SetVelocityPhaseChargeToPercentage. BeginLaunch snaps to full charge and swaps
 * audio. CancelCharge, CancelLaunch and DieOut wind the emitters down and schedule destruction.
 */
using UnityEngine;

public abstract class SBChargableIndicatorWeaponController : SBWeaponShotController, SBChargableWeaponShotController
{
    #region Inspecter Fields

    // Particles
    public ParticleSystem MainEmitter;
    public ParticleSystem FullSpeedEmitter;
    public ParticleSystem ReadyPopEmitter;
    public ParticleSystem FullSpeedPopEmitter;
    public ParticleSystem LeftDotEmitter;    // Rotates around main emitter
    public ParticleSystem RightDotEmitter;   // Rotates around main emitter
    public ParticleSystem ImpactEmitter;
    public ParticleSystem IndicatorReflectionEmitter;

    // Audio
    public AudioSource ChargeAudio;
    public AudioSource FullChargeAudio;
    public AudioSource LaunchAudio;
    public AudioSource ExplosionAudio;
    public SBEaseType chargeEaseType;

    // Immidiate access
    public bool stopChargeAudioOnFull = true;
    public float chargeStartPitch = 0.5f;
    public float chargeEndPitch = 2f;
    public float chargeAtFullRepeatDelay = 0.25f;
    public float rotationRadius = 1.82f; // Slightly larger than star emitter is jam packed with stars when hes grows

    // Ball only
    public float chargeModulateStartPitch = 1.5f;
    public float chargeModulateSpeed = 1f;

    // Local references to handle dual sundering balls
    GameObject leftDotRotator;
    GameObject rightDotRotator;
    #endregion

    #region Debug
    public bool TestEmitters;
    public bool ForceReset;
    #endregion

    #region SBChargableIndicatorWeaponController
    /// <summary>
    /// Seconds of charge so far; full charge is reached at ReadyChargeDuration().
    /// </summary>
    private float totalChargedTime;
    // While we are busy charging, this controls how quickly the fire grows (different weapons grow at different rates)
    protected float mainEmitterFullEmissionRate;
    protected float mainEmitterFullEmissionSize;
    protected float mainEmitterFullEmissionSpeed;
    protected float dotEmitterFullEmissionRate;
    private float modulateStartTime;

    public abstract float ReadyChargeDuration();
    public abstract bool ShouldBeCanceled();
    #endregion


    void Awake()
    {
        // Record start size - same for every emitter in this type
        if (mainEmitterFullEmissionRate == 0 && MainEmitter != null && LeftDotEmitter != null)
        {
            mainEmitterFullEmissionRate = MainEmitter.GetEmissionRateSF();
            mainEmitterFullEmissionSize = MainEmitter.startSize;
            mainEmitterFullEmissionSpeed = MainEmitter.startSpeed;
            dotEmitterFullEmissionRate = LeftDotEmitter.GetEmissionRateSF();
        }

        totalChargedTime = 0;

        if(MainEmitter != null)
        {
            // This must follow the capture above, or the recorded full rate would be the zero set
            // here.
            MainEmitter.SetEmissionRateSF(0);
        }
        if(FullSpeedEmitter != null)
        {
            FullSpeedEmitter.SetEmissionRateSF(0);
        }
        if(GetComponent<Collider>() != null)
        { 
            GetComponent<Collider>().enabled = false;
        }

        // Puts the charge audio at the pitch eased from 0, so it starts low.
        SetAudioChargeToPercentage(0);
    }

    public bool IsAtChargeToLaunch()
    {
        // A ReadyChargeDuration of 0 makes this true from the first frame.
        return totalChargedTime >= ReadyChargeDuration();
    }
    public bool HasBeenCanceled { get; private set; }
    public bool HasBeenLaunched { get; private set; }

    public void PrepToSkipChargePhase()
    {
        // Hides the ready pop and both dots for a shot that launches without a visible charge.
        ReadyPopEmitter.gameObject.SetActive(false);
        LeftDotEmitter.gameObject.SetActive(false);
        RightDotEmitter.gameObject.SetActive(false);
    }

    // How charged up is the shot!
    public void SetChargeDurationPercentage(float chargePercentage)
    {
        // With a duration of 2, a percentage of 0.5 gives 1 second. Values above 1 give a time
        // past the duration, which is treated as full charge.
        totalChargedTime = chargePercentage * ReadyChargeDuration();
        UpdateToChargeDuration(totalChargedTime);
    }

    private void BecomeReadyForLaunch()
    {
        totalChargedTime = ReadyChargeDuration();
        UpdateToChargeDuration(totalChargedTime);
    }

    // Charged up based on duration in game
    private void UpdateToChargeDuration(float chargeDuration)
    {
        // The division only runs when the charge is below the duration. A duration of 0 with a
        // charge of 0 takes the else branch instead of dividing by zero.
        if (chargeDuration < ReadyChargeDuration())
        {
            SetBeginPhaseChargeToPercentage(chargeDuration / ReadyChargeDuration());
        }
        else // Completed charge duration, wait for release!
        {
            SetBeginPhaseChargeToPercentage(1f);
        }
    }

    // Animation with sine wave - while ready
    private void ModulateFullChargeAudio()
    {
        SetAudioChargeToPercentage(1f);
    }

    // Animation with sine wave - while ready
    private void SetAudioChargeToPercentage(float percentage)
    {
        // The eased percentage picks a pitch between the two ends. With the defaults 0.5 and 2, an
        // eased value of 0.5 gives pitch 1.25.
        ChargeAudio.pitch = Mathf.Lerp(chargeStartPitch, chargeEndPitch, SFAnimatedValue.EasedPercentageForValueAndType(percentage, chargeEaseType));
    }

    private void SetBeginPhaseChargeToPercentage(float beginChargePercentage)
    {
        // Charge momentum curve
        float curvedChargePercentage = beginChargePercentage;
        // Raising to the fourth power keeps early growth slow: half charge gives 0.0625.
        curvedChargePercentage = curvedChargePercentage.Pow(4);

        // Modify fire base on percentage
        MainEmitter.SetEmissionRateSF(0.1f * mainEmitterFullEmissionRate + 0.90f * curvedChargePercentage * mainEmitterFullEmissionRate);
        // Size runs from half to full, and speed below runs from a third to full.
        MainEmitter.startSize = 0.5f * mainEmitterFullEmissionSize + 0.50f * curvedChargePercentage * mainEmitterFullEmissionSize;
        MainEmitter.startSpeed = 0.333f * mainEmitterFullEmissionSpeed + 0.667f * curvedChargePercentage * mainEmitterFullEmissionSpeed;

        // If full charge, kill dots and turn up the fire
        if (beginChargePercentage == 1)
        {
            LeftDotEmitter.SetEmissionRateSF(0);
            RightDotEmitter.SetEmissionRateSF(0);
            SetAudioChargeToPercentage(1);

            if (!ReadyPopEmitter.gameObject.activeSelf)
            {
                ReadyPopEmitter.gameObject.SetActive(true);
            }
            
            if(IndicatorReflectionEmitter != null && !IndicatorReflectionEmitter.gameObject.activeSelf)
            {
                IndicatorReflectionEmitter.gameObject.SetActive(true);
            }
        }
        else // Charging
        {
            LeftDotEmitter.SetEmissionRateSF(0.25f * dotEmitterFullEmissionRate + 0.75f * curvedChargePercentage * dotEmitterFullEmissionRate);
            // The right dot copies the left dot's rate so both stay matched.
            RightDotEmitter.SetEmissionRateSF(LeftDotEmitter.GetEmissionRateSF());

            // Create and rotate ball dots around their radius
            if (leftDotRotator == null || RightDotEmitter == null)
            {
                leftDotRotator = new GameObject("LeftDotRotator");
                rightDotRotator = new GameObject("RightDotRotator");
                leftDotRotator.transform.parent = rightDotRotator.transform.parent = transform;
                
                leftDotRotator.transform.localPosition = rightDotRotator.transform.localPosition = new Vector3(0, 0, -rotationRadius);

                LeftDotEmitter.transform.parent = leftDotRotator.transform;
                RightDotEmitter.transform.parent = rightDotRotator.transform;

                RightDotEmitter.transform.localPosition = LeftDotEmitter.transform.localPosition = new Vector3(0, 0, rotationRadius);
            }

            // The angle falls from 20 degrees at zero charge to 0 at full, mirrored left and
            // right, so the dots close in on the centre. At curved 0.0625 it is 18.75 degrees.
            float rotationScalar = 20 * (1f - curvedChargePercentage);
            leftDotRotator.transform.localRotation = Quaternion.Euler(0, rotationScalar, 0); // rotate on y
            rightDotRotator.transform.localRotation = Quaternion.Euler(0, -rotationScalar, 0); // rotate on y

            // Pitch follows the curved percentage, not the raw one.
            SetAudioChargeToPercentage(curvedChargePercentage);
        }
    }

    public void SetVelocityPhaseChargeToPercentage(float velocityChargePercentage)
    {
        // Charge momentum curve
        velocityChargePercentage = velocityChargePercentage.Pow(4);

        if (FullSpeedEmitter != null)
        {
            // The rate goes from 1 at zero charge to 100 at full. An input of 0.5 curves to
            // 0.0625, giving 7.1875.
            FullSpeedEmitter.SetEmissionRateSF(1 + velocityChargePercentage * 99);
        }
    }
    #region SBChargableWeaponShotController

    /// <summary>
    /// Explicit interface implementation that forwards to the inherited MultiplayerId.
    /// </summary>
    int SBChargableWeaponShotController.MultiplayerId
    {
        get
        {
            return MultiplayerId;
        }
        set
        {
            MultiplayerId = value;
        }
    }

	public void CancelCharge()
	{
		DieOut();
	}

    public virtual void BeginLaunch()
    {
        // Snapping to full charge first applies the full-charge state (dots off, ready pop on)
        // however far the charge actually got.
        BecomeReadyForLaunch();
        HasBeenLaunched = true;

        ChargeAudio.Stop();
        FullChargeAudio.Stop();
        LaunchAudio.Play();
    }

    public void CancelLaunch()
    {
        ChargeAudio.Stop();
        FullChargeAudio.Stop();

        DieOut();
        // Set after DieOut has already shut the emitters down.
        HasBeenCanceled = true;
    }

    public void SetEmitterColors(Color newColor)
    {
        if (MainEmitter != null)
        {
            // Only the RGB is replaced; each emitter keeps its own alpha. FullSpeedEmitter,
            // FullSpeedPopEmitter and IndicatorReflectionEmitter keep their colours.
            MainEmitter.startColor = newColor.ColorWithAlpha(MainEmitter.startColor.a);
        }
        if (ReadyPopEmitter != null)
        {
            ReadyPopEmitter.startColor = newColor.ColorWithAlpha(ReadyPopEmitter.startColor.a);
        }
        if (LeftDotEmitter != null)
        {
            LeftDotEmitter.startColor = newColor.ColorWithAlpha(LeftDotEmitter.startColor.a);
        }
        if (RightDotEmitter != null)
        {
            RightDotEmitter.startColor = newColor.ColorWithAlpha(RightDotEmitter.startColor.a);
        }
        if (ImpactEmitter != null)
        {
            ImpactEmitter.startColor = newColor.ColorWithAlpha(ImpactEmitter.startColor.a);
        }
    }
    #endregion


	public override void DieOut(){
		if(MainEmitter != null){ MainEmitter.SetEmissionRateSF(0); }
		if(FullSpeedEmitter != null){ FullSpeedEmitter.SetEmissionRateSF(0); }
		if(IndicatorReflectionEmitter != null) {
            // Doubled playback speed clears the remaining reflection particles sooner.
            IndicatorReflectionEmitter.playbackSpeed = 2;
            IndicatorReflectionEmitter.SetEmissionRateSF(0);
        }
        LeftDotEmitter.startSpeed = RightDotEmitter.startSpeed = 1;
        // A final burst of half the current dot rate, e.g. a rate of 40 emits 20 particles at
        // start speed 1. The rates are read before being zeroed below; reversing the order would
        // emit nothing.
        LeftDotEmitter.Emit((int)(LeftDotEmitter.GetEmissionRateSF() / 2));
        RightDotEmitter.Emit((int)(RightDotEmitter.GetEmissionRateSF() / 2));
        LeftDotEmitter.SetEmissionRateSF(0);
        RightDotEmitter.SetEmissionRateSF(0);

        DestroyAfterDelay(2);
	}

	public override void Explode(){

        // A Rigidbody is optional for these shots, so it is checked before use.
        if(GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().velocity = Vector3.zero;
        }

        if (MainEmitter != null) { MainEmitter.SetEmissionRateSF(0); }
        if (FullSpeedEmitter != null) { FullSpeedEmitter.SetEmissionRateSF(0); }

        ExplosionAudio.Play();

        DestroyAfterDelay(2);
	}

	public override void ImpactExplode(){
		// Restarts the impact emitter's own playback rather than emitting a counted burst.
		ImpactEmitter.Play();
	}
}
