/*
 * Models a gravity point: a position with an attraction radius and a strength multiplier, plus the
 * rotation and dynamics from its base. It can write itself out as C# constructor text, be
 * shallow-cloned, and be scaled.
 */
using UnityEngine; 
using System.Collections.Generic;
using System.Globalization;

public class SBGravityPointAnomalyModel : SBGameplayObjectModel
{
	public SBGravityPointAnomalyModel ()
	{
		// Defaults are radius 3.5 and strength 1; the implicit base call gives an empty dynamics
		// list.
		GravitationalRadius = 3.5f;
		StrengthMultiplier = 1f;
	}

	public SBGravityPointAnomalyModel (Vector3 relativePos, float radius, float strength)
	{
		// Rotation is left at the struct default here.
		RelativePosition = relativePos;
		GravitationalRadius = radius;
		StrengthMultiplier = strength;
	}

	public SBGravityPointAnomalyModel (Vector3 relativePos, Quaternion rot, List<SBGameplayObjectDynamicModel> dynamics,
	                                   float gravRadius, float strengthMultiplier) : base(relativePos, rot, dynamics)
	{
		GravitationalRadius = gravRadius;
		StrengthMultiplier = strengthMultiplier;
	}
	
	public float GravitationalRadius { get; set; }
	public float StrengthMultiplier { get; set; }
	
	
	// Starting Points Data
	public static SBGravityPointAnomalyModel DefaultModel()
	{
		SBGravityPointAnomalyModel model = new SBGravityPointAnomalyModel();

		return model;
	}
	
	public override string DataRepresentationString()
	{
		// The text matches the five-argument constructor. Invariant culture keeps '.' as the
		// decimal mark, and the 'f' suffix makes the numbers float literals.
		return "new SBGravityPointAnomalyModel(" + 
			SFDebug.StringForVector3(RelativePosition) + ", " + 
				SFDebug.StringForQuaternion(Rotation) + ", " + 
				SBGameplayObjectDynamicModel.DataRepresentationStringForList(Dynamics) + ", " +
				GravitationalRadius.ToString(CultureInfo.InvariantCulture) + "f, " +
				StrengthMultiplier.ToString(CultureInfo.InvariantCulture) + "f)";
	}
	
	public SBGravityPointAnomalyModel Clone()
	{
		// The clone shares the original's Dynamics list.
		return (SBGravityPointAnomalyModel) this.MemberwiseClone();  // shallow copy
	}
	
	public override void ScalePositionAndSizeBy(float scalar)
	{
		ScalePositionAndDynamicsBy(scalar);
		// Strength is not scaled; a scalar of 2 turns a 3.5 radius into 7.
		GravitationalRadius *= scalar;
	}
}
