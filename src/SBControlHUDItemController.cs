/*
 * Base HUD tile that shows and hides itself by rotating between its captured rest rotation and
 * HiddenRotation. Each new rotation request kills the single stored tween before starting another.
 * ControlState tracks Visible, Hidden or Switching, and the finish callback deactivates the object
 * only when the state is Hidden. The switch coroutine spins the tile away, swaps in a new weapon
 * icon midway, then spins it back from the opposite side. The scale and gradient helpers
 * interpolate from values captured in Awake or SetToRGBColoring.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using DG.Tweening;


public class SBControlHUDItemController : SFUnityMonoBehaviour 
{
	public SFMeshExpander ItemOutline;
	public SFVertexGradientColorController GlassQuad;
	public GameObject IconReferenceGameObject;
	public SBWeaponIconController IconController;
	public Vector3 HiddenRotation;
	
	public SBControlHUDItemState ControlState { get; protected set; }
	public Vector3 baseScale { get; set; }
	
	private DG.Tweening.Tweener rotationTween;
	private Quaternion baseRotation;
	protected Color[] baseGradientColors;
	protected Color baseRGBColor;
	
	void Awake()
	{
		// The rest pose is captured here, so visible tweens and ScaleTo always return to the
		// authored rotation and scale.
		baseRotation = gameObject.transform.localRotation;
		baseScale = gameObject.transform.localScale;
		baseGradientColors = GlassQuad.GradientColors;
	}
	
	public void SetWeaponIcon( SBWeaponIconController weaponIconController )
	{
		// The previous icon is only deactivated, not destroyed.
		if (IconController != null )
			IconController.gameObject.SetActive(false);
		
		weaponIconController.gameObject.SetActive(true);
		weaponIconController.transform.parent = transform;
		// Places the new icon at the reference object's local pose under this tile.
		SFUnityTransformUtilities.CopyFullTransformToTargetFromSource(weaponIconController.gameObject, IconReferenceGameObject, Space.Self);
		IconController = weaponIconController;
	}

	public virtual void SetToRGBColoring( Color rgbColor, Material glassBgMat )
	{
		baseRGBColor = rgbColor;
		GlassQuad.SetGradientColorsToRGB(rgbColor);
		// The recoloured gradient becomes the new base that ColorGradientTo interpolates from.
		baseGradientColors = GlassQuad.GradientColors;
		if( glassBgMat != null )
			GlassQuad.GetComponent<MeshRenderer>().material = glassBgMat;
	}

	public virtual void BecomeVisible( float duration, float delay = 0 )
	{
		gameObject.SetActive(true);
		// Calling again while already Visible only reactivates the object and does not restart the
		// tween.
		if (ControlState != SBControlHUDItemState.Visible)
		{
			ControlState = SBControlHUDItemState.Visible;
			SetToRotationOverDuration(baseRotation, duration, delay);
		}
	}
	
	public virtual void BecomeHidden( float duration = 0 )
	{
		if (ControlState != SBControlHUDItemState.Hidden)
		{
			// Stops a running switch coroutine so it cannot set the state back to Visible after
			// hiding.
			StopAllCoroutines();
			ControlState = SBControlHUDItemState.Hidden;
			SetToRotationOverDuration(Quaternion.Euler(HiddenRotation), duration);
		}
	}
	
	public void BeginSwitchAnimationToIcon( SBWeaponIconController weaponIcon, bool directionLeft, float duration )
	{
		// Hidden tiles ignore switch requests.
		if (ControlState != SBControlHUDItemState.Hidden)
		{
			ControlState = SBControlHUDItemState.Switching;
			StartCoroutine(co_BeginSwitchAnimationToIcon(weaponIcon, directionLeft, duration));
		}
	}
	
	public IEnumerator co_BeginSwitchAnimationToIcon( SBWeaponIconController weaponIcon, bool directionLeft, float duration )
	{
		Quaternion leftSwipeToRotation = Quaternion.Euler(0,221.7f,90);
		Quaternion rightSwipeToRotation = Quaternion.Euler(0,47.6f,90);
		// Rightward switches run 15% faster; for example, 1 s becomes 0.85 s.
		if (!directionLeft)
			duration *= 0.85f;
		
		float animationDivisionScalar = 0.35f;
		// The first 35% of the time spins linearly to the exit angle. With a duration of 1 s, that
		// is 0.35 s out and 0.65 s back.
		SetToRotationOverDuration( directionLeft ? leftSwipeToRotation : rightSwipeToRotation, duration * animationDivisionScalar, 0, false );
		
		yield return SFTimeController.WaitForSeconds(duration * animationDivisionScalar);
		SetWeaponIcon(weaponIcon);
		if (rotationTween != null) 
			rotationTween.Complete();
		
		transform.localRotation = directionLeft ? rightSwipeToRotation : leftSwipeToRotation;
		float secondDuration = duration * (1 - animationDivisionScalar); 
		SetToRotationOverDuration(baseRotation, secondDuration );
		
		yield return SFTimeController.WaitForSeconds(secondDuration);
		ControlState = SBControlHUDItemState.Visible;
	}
	
	protected void SetToRotationOverDuration( Quaternion rotation, float duration, float delay = 0, bool withEase = true)
	{
		if (rotationTween != null)
		{
			rotationTween.Kill(false);
		}
		
		// A zero duration applies the rotation instantly and still runs the finish callback, so
		// hiding with 0 deactivates the tile immediately.
		if (duration == 0)
		{
			gameObject.transform.localRotation = rotation;
			ItemSwitchAnimationDidFinish();
		}
		else
		{
			// Uses time-scale-independent updates, so the rotation still plays when gameplay time
			// is scaled.
			rotationTween = gameObject.transform.DOTweenFromHOTween(duration, SFDOTweenUtilities.CachedInLineTweenHolderParams()
			                             	.Prop("localRotation", rotation)
			                             	.Ease( withEase ? EaseType.EaseOutCubic : EaseType.Linear)
			                             	.Delay( delay )
			                             	.OnComplete( ItemSwitchAnimationDidFinish )
				.UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate));
		}
		
	}
	
	private void ItemSwitchAnimationDidFinish()
	{
		if (ControlState == SBControlHUDItemState.Hidden)
			gameObject.SetActive(false);

		// Clearing the reference means the next request has no tween to kill.
		rotationTween = null;
	}

	public void ScaleTo( float percentage, Vector2 newScale )
	{
		Vector3 newLocalScale = new Vector3(baseScale.x * newScale.x, baseScale.y * newScale.y, baseScale.z);
		// At a percentage of 0 the tile is at base scale; at 1 its x and y are multiplied by
		// newScale while z stays at base.
		transform.localScale = Vector3.Lerp(baseScale, newLocalScale, percentage);
	}

	public void ColorGradientTo( float percentage, Color color, params int[] indexes )
	{
		// Starts from the base colours on each call, so percentages are absolute rather than
		// cumulative. Indexes past the array end are skipped.
		Color[] colors = (Color[])baseGradientColors.Clone();
		foreach (var index in indexes) {
			if( index < colors.Length )
			{
				colors[index] = Color.Lerp(colors[index], color, percentage);
			}
		}
		GlassQuad.SetGradientColors(colors, false);
	}
}
