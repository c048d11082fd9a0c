/*
 * Builds the route between two levels as a chain of path sections, plus the on-route texts and
 * meteor effects that go with it. Positions along the route are found by walking the sections in
 * order, turning each one into the frame where the previous one ends. Texts take their places from
 * a list of base places, filled in the order they are added; the places come from a layout picker
 * that shares a static counter across transitions until the set is finished. The type factories
 * build one straight section and place optional meteor crossings, and CodeString emits C# that
 * rebuilds a model.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

// The route between two levels as sections laid end to end, each starting where the one before it
// ends (as SBGameplayLevelStaticTransitionRouteController places them), with the texts and visual
// effects met on the way.
public class SBLevelPathStaticTransitionModel : SBLevelPathTransitionModel
{
	#region Constants
	// The shape data of the named transition types is not in the project: each type is a straight
	// run of about the length of the level sets' hand-written transitions.
	public const float kStandardPathLength = 700f;
	/// <summary>
	/// With one effect path per type, ModelForType places its meteor at half the route length: i =
	/// 0 gives total * 1 / 2.
	/// </summary>
	public const int kVisualEffectPathsPerType = 1;

	// SBGameplayLevelStaticTransitionController.StandardDelay(), before the ship moves along the path
	private const float kTransitionStartDelay = 0.75f;
	/// <summary>
	/// Given in the route's local frame at the crossing point, so it is rotated along with the path
	/// before being added.
	/// </summary>
	private static readonly Vector3 kMeteorOffset = new Vector3(14f, 6f, 0f);
	/// <summary>
	/// Only the direction comes from the vector; normalizing and then multiplying fixes the speed
	/// at 80 whatever the raw components are.
	/// </summary>
	private static readonly Vector3 kMeteorVelocity = new Vector3(-16.9f, -11.8f, 0f).normalized * 80f;
	#endregion

	#region Static
	// Alternates the text layouts from one transition to the next within a level set
	private static int textLayoutCounter = 0;
	#endregion

	#region Properties
	/// <summary>
	/// Order matters: each section is placed where the one before it ends.
	/// </summary>
	public List<SBPathTransitionSectionModel> SectionModels { get; set; }
	/// <summary>
	/// Places for texts; the nth added text takes the nth place.
	/// </summary>
	public List<SBLevelPathItemModel> TextItemBaseModels { get; set; }
	public List<SBLevelPathItemModel> PathItemModels { get; set; }
	public List<SBLevelPathVisualEffectModel> PathVisualEffects { get; set; }
	#endregion

	/// <summary>
	/// All four lists start empty, so callers can Add without null checks.
	/// </summary>
	public SBLevelPathStaticTransitionModel()
	{
		SectionModels = new List<SBPathTransitionSectionModel>();
		TextItemBaseModels = new List<SBLevelPathItemModel>();
		PathItemModels = new List<SBLevelPathItemModel>();
		PathVisualEffects = new List<SBLevelPathVisualEffectModel>();
	}

	#region Path
	/// <summary>
	/// The sum of the section lengths, or 0 with no sections.
	/// </summary>
	public float TotalLength()
	{
		float totalLength = 0f;
		for (int i = 0; i < SectionModels.Count; i++) {
			totalLength += SectionModels[i].SectionLength();
		}
		return totalLength;
	}

	/// <summary>
	/// Subtracts each section's length from distance until the rest falls inside a section.
	/// Example: sections of 700 and 300 with distance 900 skip the first, leaving 200 into the
	/// second. The last section takes whatever is left, so a distance past the end is passed to it
	/// unchanged. With no sections the result is the origin with no rotation.
	/// </summary>
	public SFPositionRotation PositionRotationForDistanceIntoTransition(float distance)
	{
		Vector3 sectionPosition = Vector3.zero;
		Quaternion sectionRotation = Quaternion.identity;
		for (int i = 0; i < SectionModels.Count; i++) {
			SBPathTransitionSectionModel section = SectionModels[i];
			if (i > 0) {
				SBPathTransitionSectionModel previousSection = SectionModels[i - 1];
				// Uses sectionRotation before it is updated, because the previous section's end is
				// in that section's frame. Swapping these two lines would place sections wrongly.
				sectionPosition += sectionRotation * previousSection.EndPosition();
				// Composes rotations so this section's start rotation lines up with the previous
				// section's end rotation.
				sectionRotation = sectionRotation * previousSection.EndRotation() * Quaternion.Inverse(section.StartRotation());
			}

			float sectionLength = section.SectionLength();
			// A negative distance is handed to the first section as it is.
			if (distance <= sectionLength || i == SectionModels.Count - 1) {
				return new SFPositionRotation(sectionPosition + sectionRotation * section.PositionForDistanceIntoSection(distance), sectionRotation * section.RotationForDistanceIntoSection(distance));
			}
			distance -= sectionLength;
		}
		return new SFPositionRotation(Vector3.zero, Quaternion.identity);
	}

	public override Vector3 EndPosition()
	{
		// Each call walks the sections twice, once for the length and once for the position.
		return PositionRotationForDistanceIntoTransition(TotalLength()).Position;
	}

	public override Quaternion EndRotation()
	{
		return PositionRotationForDistanceIntoTransition(TotalLength()).Rotation;
	}
	#endregion

	#region Texts
	public void AddMainTextPathItem(string text)
	{
		// Counts every item in PathItemModels, not only texts, to choose the place. When no place
		// is left, the text is dropped with a warning.
		int textIndex = PathItemModels.Count;
		if (textIndex < TextItemBaseModels.Count) {
			PathItemModels.Add(new SBLevelPathTextItemModel(TextItemBaseModels[textIndex], text));
		} else {
			SFDebug.LogWarning("No path item left for text: " + text);
		}
	}

	public void AddMainTextPathItems(params string[] texts)
	{
		// Existing places, such as ones set by code from CodeString, are kept. A layout is
		// generated only when there are none, and generating one advances the shared counter.
		if (TextItemBaseModels.Count == 0) {
			TextItemBaseModels.AddRange(TextItemLayoutForCount(texts.Length));
		}
		for (int i = 0; i < texts.Length; i++) {
			AddMainTextPathItem(texts[i]);
		}
	}

	public string[] AddedMainTextValues()
	{
		List<string> textValues = new List<string>();
		for (int i = 0; i < PathItemModels.Count; i++) {
			// The as-cast skips items that are not text items.
			SBLevelPathTextItemModel textItem = PathItemModels[i] as SBLevelPathTextItemModel;
			if (textItem != null) {
				textValues.Add(textItem.Text);
			}
		}
		return textValues.ToArray();
	}

	public static void FinishedAddingPathTextsForCurrentSet()
	{
		// Call once a level set's transitions are built, so the next set starts with the first
		// layout.
		textLayoutCounter = 0;
	}

	// The text places of the level sets' hand-written transitions, for a transition given no places
	private static SBLevelPathItemModel[] TextItemLayoutForCount(int count)
	{
		// Odd counter values pick the second layout, so consecutive one- or two-text transitions
		// alternate. The counter advances for every count, including three or more.
		bool alternate = (textLayoutCounter % 2) == 1;
		textLayoutCounter++;

		if (count == 1) {
			if (alternate) {
				return new SBLevelPathItemModel[] {
					new SBLevelPathItemModel(0.9f, new Vector3(7.561242f, 8.426818f, 0f), new Vector3(0f, 0f, 351.4456f), 0.15f, 0.75f)
				};
			}
			return new SBLevelPathItemModel[] {
				new SBLevelPathItemModel(0.95f, new Vector3(0f, 7.674874f, 0f), Vector3.zero, 0.4f, 0.85f)
			};
		} else if (count == 2) {
			if (alternate) {
				return new SBLevelPathItemModel[] {
					new SBLevelPathItemModel(0.44f, new Vector3(-2.870312f, 13.1265f, 11.17791f), new Vector3(359.7274f, 0.1712222f, 1.297575f), 0.05f, 0.35f),
					new SBLevelPathItemModel(0.95f, new Vector3(0f, 7.674874f, 0f), Vector3.zero, 0.4f, 0.85f)
				};
			}
			return new SBLevelPathItemModel[] {
				new SBLevelPathItemModel(0.39f, new Vector3(3.664775f, 11.83508f, 0f), new Vector3(0f, 18.52093f, 0f), 0.03f, 0.30f),
				new SBLevelPathItemModel(0.97f, new Vector3(-0.1419234f, 9.054642f, 1.275249f), new Vector3(0f, 358.5f, 0f), 0.50f, 0.87f)
			};
		} else if (count == 3) {
			return new SBLevelPathItemModel[] {
				new SBLevelPathItemModel(0.45f, new Vector3(-2.870312f, 13.1265f, 11.17791f), new Vector3(359.7274f, 0.1712222f, 1.297575f), 0.05f, 0.38f),
				new SBLevelPathItemModel(0.70f, new Vector3(0f, 7.674874f, 0f), Vector3.zero, 0.39f, 0.63f),
				new SBLevelPathItemModel(0.90f, new Vector3(0f, 7.674874f, 0f), Vector3.zero, 0.64f, 0.84f)
			};
		}
		// more texts (the credits) follow one another evenly along the path, each ahead of the ship while shown
		SBLevelPathItemModel[] items = new SBLevelPathItemModel[count];
		// Splits the 0.05–0.85 span of the route into equal visible windows, with a 0.01 gap
		// between them, and sets each place 0.06 past its window's end. Example with count 4: i =
		// 0 shows from 0.05 to 0.24 at 0.30, and i = 3 shows from 0.65 to 0.84 at 0.90. A count of
		// 0 returns an empty array.
		for (int i = 0; i < count; i++) {
			float start = 0.05f + 0.8f * i / count;
			float end = 0.05f + 0.8f * (i + 1) / count - 0.01f;
			items[i] = new SBLevelPathItemModel(end + 0.06f, new Vector3(0f, 7.674874f, 0f), Vector3.zero, start, end);
		}
		return items;
	}
	#endregion

	#region Copying
	public void ResetAllValues()
	{
		// Clears the lists in place. Copies from ShallowCopyWithNewArrays hold their own lists and
		// are not affected.
		SectionModels.Clear();
		TextItemBaseModels.Clear();
		PathItemModels.Clear();
		PathVisualEffects.Clear();
		// The path, up vectors and duration are cleared as well.
		Path = null;
		UpVectors = null;
		Duration = 0f;
	}

	public SBLevelPathStaticTransitionModel ShallowCopyWithNewArrays()
	{
		// The base shallow copy shares the lists, so each list is replaced with a new one. The
		// elements inside the lists stay shared.
		SBLevelPathStaticTransitionModel copy = (SBLevelPathStaticTransitionModel)ShallowCopy();
		copy.SectionModels = new List<SBPathTransitionSectionModel>(SectionModels);
		copy.TextItemBaseModels = new List<SBLevelPathItemModel>(TextItemBaseModels);
		copy.PathItemModels = new List<SBLevelPathItemModel>(PathItemModels);
		copy.PathVisualEffects = new List<SBLevelPathVisualEffectModel>(PathVisualEffects);
		return copy;
	}

	public string CodeString()
	{
		string code = "levelPathModel = new SBLevelPathStaticTransitionModel();\n\n";
		for (int i = 0; i < SectionModels.Count; i++) {
			code += "levelPathModel.SectionModels.Add(" + SectionModels[i].CodeForSectionModel() + ");\n";
		}
		code += "\n";
		for (int i = 0; i < TextItemBaseModels.Count; i++) {
			SBLevelPathItemModel item = TextItemBaseModels[i];
			// Invariant culture keeps a point as the decimal separator in the generated code on
			// any locale.
			code += "levelPathModel.TextItemBaseModels.Add(new SBLevelPathItemModel(startPerc:" + item.PercentageAlongPath.ToString(CultureInfo.InvariantCulture) + "f, posOffset:" + SFDebug.StringForVector3(item.PositionTranslation)
				+ ", euler:" + SFDebug.StringForVector3(item.RotationEulers) + ", startVisiblePerc:" + item.AnimateInRoutePercentage.ToString(CultureInfo.InvariantCulture) + "f, endVisiblePerc:" + item.AnimateOutRoutePercentage.ToString(CultureInfo.InvariantCulture) + "f));\n";
		}

		// The places are written before the texts, so running the code keeps them and does not
		// generate a new layout.
		string[] textValues = AddedMainTextValues();
		if (textValues.Length > 0) {
			code += "\nlevelPathModel.AddMainTextPathItems(";
			for (int i = 0; i < textValues.Length; i++) {
				// Backslashes are escaped first, so the backslashes added for quotes and newlines
				// are not doubled.
				code += "\"" + textValues[i].Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n") + "\"" + (i < textValues.Length - 1 ? ", " : "");
			}
			code += ");\n";
		}
		return code;
	}
	#endregion

	#region Transition Types
	public static SBLevelPathTransitionType[] GeneralLevelTransitionTypes()
	{
		List<SBLevelPathTransitionType> transitionTypes = new List<SBLevelPathTransitionType>();
		// Returns the enum values in declaration order, leaving out None and the credits path.
		foreach (SBLevelPathTransitionType transitionType in System.Enum.GetValues(typeof(SBLevelPathTransitionType))) {
			if (transitionType != SBLevelPathTransitionType.None && transitionType != SBLevelPathTransitionType.T048_CrazyLongCreditsSuperPath) {
				transitionTypes.Add(transitionType);
			}
		}
		return transitionTypes.ToArray();
	}

	public static SBLevelPathStaticTransitionModel LevelPathTransitionModelForType(SBLevelPathTransitionType transitionType, int visualEffectsBitMask, bool includeEffectFlares, float scalar = 1f)
	{
		// Scales every axis the same. The effect scalars are 1.
		return ModelForType(transitionType, Vector3.one * scalar, visualEffectsBitMask, Vector3.one, Vector3.one, 1f, includeEffectFlares);
	}

	public static SBLevelPathStaticTransitionModel LevelPathTransitionModelForType(SBLevelPathTransitionType transitionType, Vector3 generalScalar, int visualEffectSection, Vector3 effectsPositionScalar, Vector3 effectsVelocityScalar, float visualEffectSpeedScalar, bool includeEffectFlares)
	{
		// Turns the single section index into a mask with SFMath.BitMaskFor32BitIndexes.
		return ModelForType(transitionType, generalScalar, SFMath.BitMaskFor32BitIndexes(visualEffectSection), effectsPositionScalar, effectsVelocityScalar, visualEffectSpeedScalar, includeEffectFlares);
	}

	public static float LengthOfTransitionPathForType(SBLevelPathTransitionType transitionType)
	{
		// Mask 0 builds no effects. The length is kStandardPathLength, 700, for every type.
		return LevelPathTransitionModelForType(transitionType, 0, false).TotalLength();
	}

	public static int NumberOfVisualEffectPathsForType(SBLevelPathTransitionType transitionType)
	{
		return kVisualEffectPathsPerType;
	}

	public static SBLevelPathStaticTransitionModel StraightSimple()
	{
		SBLevelPathStaticTransitionModel model = new SBLevelPathStaticTransitionModel();
		model.SectionModels.Add(new SBPathTransitionStraightSectionModel(kStandardPathLength, 0f, SBEaseType.EaseInOutSine));
		return model;
	}

	public static SBLevelPathStaticTransitionModel TransitionModelForValue(int value)
	{
		SBLevelPathTransitionType[] transitionTypes = GeneralLevelTransitionTypes();
		// value is wrapped by the modulo. A negative value gives a negative index and throws.
		return LevelPathTransitionModelForType(transitionTypes[value % transitionTypes.Length], 0, false);
	}

	private static SBLevelPathStaticTransitionModel ModelForType(SBLevelPathTransitionType transitionType, Vector3 pathScalar, int visualEffectsBitMask, Vector3 effectsPositionScalar, Vector3 effectsVelocityScalar, float effectsSpeedScalar, bool includeEffectFlares)
	{
		SBLevelPathStaticTransitionModel model = new SBLevelPathStaticTransitionModel();
		// Only the z component of pathScalar sets the length. With z = 1 the route is 700 long,
		// and a single meteor sits at 350.
		model.SectionModels.Add(new SBPathTransitionStraightSectionModel(kStandardPathLength * pathScalar.z, 0f, SBEaseType.EaseInOutSine));

		// each effect path is a nearby meteor crossing ahead of the ship as it passes the middle of the path
		for (int i = 0; i < NumberOfVisualEffectPathsForType(transitionType); i++) {
			// An effect is added only for the indexes whose bit is set in the mask.
			if (SFMath.BitMaskIsTrueAt32BitIndex(visualEffectsBitMask, i)) {
				model.PathVisualEffects.Add(model.NearbyMeteorCrossingAtDistance(model.TotalLength() * (i + 1) / (kVisualEffectPathsPerType + 1), effectsPositionScalar, effectsVelocityScalar, effectsSpeedScalar, includeEffectFlares));
			}
		}
		return model;
	}

	private SBLevelPathNearbyMeteorVisualModel NearbyMeteorCrossingAtDistance(float distance, Vector3 positionScalar, Vector3 velocityScalar, float speedScalar, bool includeFlare)
	{
		SFPositionRotation routePoint = PositionRotationForDistanceIntoTransition(distance);
		// The scalar multiplies the world-space point component by component after the offset has
		// been rotated.
		Vector3 targetPosition = SFMath.Vector3ValuesMultipliedByVector3(routePoint.Position + routePoint.Rotation * kMeteorOffset, positionScalar);
		Vector3 velocity = routePoint.Rotation * SFMath.Vector3ValuesMultipliedByVector3(kMeteorVelocity, velocityScalar) * speedScalar;
		// Gives the time the ship reaches distance: the start delay plus distance divided by a
		// constant speed. The path's easing is not taken into account.
		float targetTime = kTransitionStartDelay + distance / SBGameplayLevelStaticTransitionController.kTransitionSpeedForPaddle;
		// The effect is active from one second before the target time until one second after it.
		return new SBLevelPathNearbyMeteorVisualModel(targetPosition, targetTime, velocity, 4f, targetTime - 1f, targetTime + 1f, includeFlare);
	}
	#endregion
}
