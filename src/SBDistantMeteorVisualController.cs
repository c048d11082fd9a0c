/*
 * A single distant meteor built from three particle systems: head, main trail and glow trail. It
 * scales their sizes, lifetimes and colours from fixed baseline attributes. It tracks renderer
 * visibility so the spawner can recycle it once it is off screen.
 */
using UnityEngine;
using System.Globalization;

public class SBDistantMeteorVisualController : SBDistantBackgroundObjectController {

	/// <summary>
	/// Alpha used at 100% visibility; visibility scales down from this value.
	/// </summary>
	private static float kFullVisiblityAlpha = 0.36f;

	/// <summary>
	/// Baseline particle settings. Sizes and lifetimes are multiplied from these, so repeated calls
	/// do not compound. PrintCacheValues prints the current particle settings in this same form.
	/// </summary>
	private static SFParticleSystemStartAttributes kHeadAttributes = new SFParticleSystemStartAttributes(0.3f, 8f, 0f, 75f);
	private static SFParticleSystemStartAttributes kMainTrailAttributes = new SFParticleSystemStartAttributes(3.0f, 16f, 1f, 50f);
	private static SFParticleSystemStartAttributes kGlowTrailAttributes = new SFParticleSystemStartAttributes(2.0f, 24f, 0f, 15f);

    public ParticleSystem Head;
    public ParticleSystem GlowTrail;
    public ParticleSystem MainTrail;

    public Renderer MainRenderer;
    public Renderer HeadRenderer;
    public Renderer GlowTrailRenderer;

    public Rigidbody MovementRigidbody;

    public bool IsVisible { get; private set; }
    public float NextExpectedHiddenTime { get; set; }
	
    /// <summary>
    /// Only lifetime is scaled, so a longer lifetime leaves longer trails. The head is left
    /// unchanged.
    /// </summary>
    public void SetScaleTrailLength(float trailLengthScalar) {
        MainTrail.startLifetime = kMainTrailAttributes.startLifetime * trailLengthScalar;
        GlowTrail.startLifetime = kGlowTrailAttributes.startLifetime * trailLengthScalar;
    }

    public void SetSizeScale(float newSizeScale) {
        // The whole object is scaled as well as the particle start sizes.
        transform.localScale = Vector3.one * newSizeScale;

        Head.startSize = kHeadAttributes.startSize * newSizeScale;
        MainTrail.startSize = kMainTrailAttributes.startSize * newSizeScale;
        GlowTrail.startSize = kGlowTrailAttributes.startSize * newSizeScale;
    }

    public void SetColor(Color rgbColor) {
        Head.startColor = SFColorUtilities.ColorWithAlpha(rgbColor, kFullVisiblityAlpha);
        MainTrail.startColor = SFColorUtilities.ColorWithAlpha(rgbColor, kFullVisiblityAlpha);
        GlowTrail.startColor = SFColorUtilities.ColorWithAlpha(rgbColor, kFullVisiblityAlpha);
    }

    /// <summary>
    /// Multiplies the full alpha. For example, 0.6 gives 0.36 × 0.6 = 0.216. All three systems take
    /// their colour from Head.startColor, which is updated first.
    /// </summary>
    public void SetVisibilityPercentage(float visiblityPercentage) {
        Head.startColor = SFColorUtilities.ColorWithAlpha(Head.startColor, kFullVisiblityAlpha * visiblityPercentage);
        MainTrail.startColor = SFColorUtilities.ColorWithAlpha(Head.startColor, kFullVisiblityAlpha * visiblityPercentage);
        GlowTrail.startColor = SFColorUtilities.ColorWithAlpha(Head.startColor, kFullVisiblityAlpha * visiblityPercentage);
    }


    public override void EnableVisual()
    {
        Head.Play();
        MainTrail.Play();
        GlowTrail.Play();
    }

    public override void DisableVisual()
    {
        Head.Stop();
        MainTrail.Stop();
        GlowTrail.Stop();
    }

    /// <summary>
    /// Unity calls these when the renderer becomes visible or invisible to any camera. The
    /// spawner's recycle check relies on this flag.
    /// </summary>
    private void OnBecameVisible()
    {
        IsVisible = true;
    }

    private void OnBecameInvisible()
    {
        IsVisible = false;
    }

    [ContextMenu("Print cache values")]
    void PrintCacheValues() {
        string log = string.Empty;

        log += "private static SFParticleSystemStartAttributes kHeadAttributes = " + StringForNewValueAttributesOfParticleSystem(Head) + ";\n";
        log += "private static SFParticleSystemStartAttributes kMainTrailAttributes = " + StringForNewValueAttributesOfParticleSystem(MainTrail) + ";\n";
        log += "private static SFParticleSystemStartAttributes kGlowTrailAttributes = " + StringForNewValueAttributesOfParticleSystem(GlowTrail) + ";\n";
        
        Debug.Log(log);
    }

    public static string StringForNewValueAttributesOfParticleSystem(ParticleSystem particleSys) {
        // Uses InvariantCulture so the printed numbers always have a dot as the decimal separator.
        return "new SFParticleSystemStartAttributes(" + particleSys.startLifetime.ToString(CultureInfo.InvariantCulture) + "f, " + particleSys.startSize.ToString(CultureInfo.InvariantCulture) + "f, " + particleSys.startSpeed.ToString(CultureInfo.InvariantCulture) + "f, " + SFUnityExtensionsClass.GetEmissionRateSF(particleSys).ToString(CultureInfo.InvariantCulture) + "f)";
    }
}
