using UnityEngine;

public class SBGravityPointAnomalyController : SBGameplayObjectController {
	// constants
	public const float							kMinimumSize					= 1.6f;
	
    [SerializeField]
    private ParticleSystem                          EmitterEffect;                      // emitter particle system

    [SerializeField]
    private float                                   GravitationalRadius;                // size of bend (linear)
	
	public float									StrengthMultiplier;					// strength of anomaly
	public float									reactionIntensity;					// how intensely this black hole is reacting to recent gravity actions at -any- ball that it is based on something external

	private int										lastReactionIntensityIncreaseFrame;
	private float									lastUpdatedReactionIntensity;		// last reactin intensity that we registered the visual effect for: this allows us to see that the primary value has changed, so we may need to update the visuals
	
	private static AnimationCurve					_emitterSizeScalarValues;			// percentage that size effects emitter on 1-6 point scale
	private static AnimationCurve					_sizeScalarValues;					// percentage to use to scale strength of gravitation on 1-6 point scale
	
    // gameplay object type
    public override SBGameplayObjectType GameplayObjectType { get { return SBGameplayObjectType.GravityPointAnomaly; } }
	
	// get model
	public SBGravityPointAnomalyModel GravityPointModel { get; private set; }

    // computed property which returns the actual, "effective" gravitational radius of the object based on taking the size of the object (which can be changed by visual effects, etc.) into consideration
    public float EffectiveGravitationRadius {
        get {
            return this.GravitationalRadius * this.RotationAdjustedRadiusScalar();
        }
    }
    
	//Awake
	private void Awake() {
		EmitterEffect.startColor = new Color(0.5f, 0.5f, 0.5f, 1);
	}
	
    // setup
    private void Start() {
        if(GravityPointModel == null) { this.InitWithModel(SBGravityPointAnomalyModel.DefaultModel()); } // if we don't have a model, use the default one (game area controller will usually provide us with a custom model for this game area)
    }
	
	// inits object with a gameplayset model
	public void InitWithModel(SBGravityPointAnomalyModel blackHoleMdl) {
		this.GravityPointModel 		= blackHoleMdl;
		this.GravitationalRadius 	= GravityPointModel.GravitationalRadius;
		this.StrengthMultiplier 	= GravityPointModel.StrengthMultiplier;
		
        this.SetupEmitterEffect();
	}
	
	// called when the gameplay object is affected on a nearby ball (so that we may respond visually)
	public override void DidGravitationallyAffectGameplayObject(SBGameplayObjectController gameplayObj, float distance) {
		this.reactionIntensity = Mathf.Clamp01(this.reactionIntensity + SFTime.gameplayDeltaTime * 3);
		this.lastReactionIntensityIncreaseFrame = Time.frameCount;
	}

    //Update is called once per frame
    private void Update() {
		this.UpdateReactionEffectVisuals();

		if (this.GameplayContext != null && this.GameplayContext.GameAreaController != null) {
			EmitterEffect.transform.rotation = this.GameplayContext.GameAreaController.transform.rotation;
			Vector2 gameAreaPosition = this.GameAreaFlatPosition();
			EmitterEffect.transform.position = SFUnityTransformUtilities.WorldPositionForLocalPositionInTransform(new Vector3(gameAreaPosition.x, 0, gameAreaPosition.y), this.GameplayContext.GameAreaController.gameObjectsParent.transform);
		}
    }
	
	private void UpdateReactionEffectVisuals() {
		// we have a change in the value that our visuals indicate
		if (lastUpdatedReactionIntensity != this.reactionIntensity) {
			EmitterEffect.playbackSpeed = 1.0f + (this.reactionIntensity * 0.2f);
			SFUnityMaterialUtilities.SetTintColorAlphaOfMaterial(Mathf.Lerp(0.4f, 0.9f, this.reactionIntensity), EmitterEffect.GetComponent<Renderer>().material);
			lastUpdatedReactionIntensity = this.reactionIntensity;
		}
		
		// gradually return us to our normal (non-reacting) state
		if (Time.frameCount - lastReactionIntensityIncreaseFrame > 1) {
			this.reactionIntensity = Mathf.Clamp01(this.reactionIntensity - SFTime.gameplayDeltaTime * 10);		// basically we get a flash, then a drop back to normal		
		}
	}
	
    // sets up the emitter to look badass
    private void SetupEmitterEffect() {
		if (_emitterSizeScalarValues == null) {
			_emitterSizeScalarValues = new AnimationCurve(new Keyframe(0, 0), new Keyframe(kMinimumSize, 0), new Keyframe(2, 0.75f), new Keyframe(3, 1.0f), new Keyframe(4, 1.5f), new Keyframe(5, 2.0f), new Keyframe(6, 3.0f));
		}
		
		// scale the size of the emitter
		float sizeScalar = _emitterSizeScalarValues.Evaluate(this.EffectiveGravitationRadius);
        EmitterEffect.transform.localScale = new Vector3(sizeScalar, 0.16f, sizeScalar);
        EmitterEffect.SetEmissionRateSF(100.0f * sizeScalar);
    }
    
	public void StopAllEmitterEffects() {
		if (EmitterEffect != null) {
			EmitterEffect.Stop();
		}		
	}
	
	public void SetupForVisualColor(Color c) {
		EmitterEffect.startColor = SFColorUtilities.ColorWithAlpha(Color.Lerp(Color.Lerp(c, Color.black, 0.375f), new Color(0.3f,0.3f,0.3f,1), 0.75f), 1);
	}
	
    // returns a data model representation of this gameplay object
    public override SBGameplayObjectModel DataModelRepresentation() {
		SBGravityPointAnomalyModel retVal 	= this.GravityPointModel.Clone();
        retVal.RelativePosition 			= this.GameplayContext.GameAreaController.RelativePositionForFieldPosition(this.transform.localPosition);
        retVal.Rotation 					= this.transform.localRotation;
        retVal.GravitationalRadius 			= this.GravitationalRadius;
		retVal.StrengthMultiplier 			= this.StrengthMultiplier;
        return retVal;
    }
    
    // called in editor
    private void OnDrawGizmosSelected() {               
        Gizmos.color = new Color(1,1,1,0.75f);
        Gizmos.DrawWireSphere(this.transform.position, this.EffectiveGravitationRadius);
    }

	// returns a percentage to scale gravitational effect, based on size
	public float SizeAdjustedStrengthScalar() {
		if (_sizeScalarValues == null) {
			_sizeScalarValues = new AnimationCurve(); 
			_sizeScalarValues.AddKey(0,0); _sizeScalarValues.AddKey(kMinimumSize,0); _sizeScalarValues.AddKey(1.7f,3);   // 1.7 - 2.0 has rave spike 
			_sizeScalarValues.AddKey(2,2); _sizeScalarValues.AddKey(3,1.333f); _sizeScalarValues.AddKey(4,1); _sizeScalarValues.AddKey(5,0.75f); _sizeScalarValues.AddKey(6,0.5f);
		}
		
		return this.StrengthMultiplier * _sizeScalarValues.Evaluate(this.EffectiveGravitationRadius);
	}
	
	// the rotation of the gravity point will scale it's effective influence based on its orientation on the screen (vertical makes it smaller, horizontal makes it larger)
	public float RotationAdjustedRadiusScalar() {
		if (this == null || this.transform == null)  { return 0f; }
		if (this.GravitationalRadius <= 0) { return 0f; }
		float sourceMinVal	= kMinimumSize / this.GravitationalRadius; 					// so that the minimum value is constant & will look the same as the radius changes
		float rotation		= this.transform.localEulerAngles.y; while (rotation < 0) { rotation += 360; }
		if (rotation > 180) rotation = 360 - rotation;
		return Mathf.Lerp(sourceMinVal, 1f, Mathf.InverseLerp(180f, 0f, rotation));				// rotation = 0 => 1.0, rotation = 180 => minimum value
	}
}
