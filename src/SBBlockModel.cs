/*
 * Holds one block's layout data: position and rotation from the base model, plus scale, hitpoints,
 * bonus, sub-type and block type. Most constructors chain to the parameterless one for defaults
 * and then change a single field. The full constructor goes through the base class instead.
 * DataRepresentationString writes the model back out as constructor source text, and
 * ScalePositionAndSizeBy resizes it in place.
 */
using UnityEngine; 
using System.Collections.Generic;
using System.Globalization;

public class SBBlockModel : SBGameplayObjectModel
{
	public SBBlockModel ()
	{
		Rotation = Quaternion.identity;
		Scale = Vector3.one;
		Hitpoints = 1f;
		BonusType = SBBonusType.None;
		BlockSubType = 0;
		BlockType = SBBlockType.Normal;
	}

	public SBBlockModel (float hitpoints) : this()
	{
		Hitpoints = hitpoints;
	}

	public SBBlockModel (SBBlockType blockType) : this()
	{
		BlockType = blockType;
	}

	public SBBlockModel (SBBonusType bonusType) : this()
	{
		BonusType = bonusType;
	}

	public SBBlockModel (Vector3 relativePos) : this()
	{
		RelativePosition = relativePos;
	}

	public SBBlockModel (float x, float y, float z) : this(new Vector3(x, y, z))
	{
	}

	/// <summary>
	/// Euler angles are in degrees, so (0, 0, 90) turns the block a quarter turn about z.
	/// </summary>
	public SBBlockModel (Vector3 relativePos, Vector3 eulerRotation, Vector3 scale, float hitpoints) : this()
	{
		RelativePosition = relativePos;
		Rotation = Quaternion.Euler(eulerRotation);
		Scale = scale;
		Hitpoints = hitpoints;
	}

	public SBBlockModel (Vector3 relativePos, Quaternion rot, Vector3 scale, float hitpoints, SBBonusType bonusType, int blockSubType)
		: this(relativePos, rot, scale, hitpoints, bonusType, blockSubType, SBBlockType.Normal, null)
	{
	}

	public SBBlockModel (Vector3 relativePos, Quaternion rot, Vector3 scale, float hitpoints, SBBonusType bonusType, int blockSubType, SBBlockType blockType)
		: this(relativePos, rot, scale, hitpoints, bonusType, blockSubType, blockType, null)
	{
	}

	/// <summary>
	/// Calls the base constructor rather than this(), so the defaults above are not applied; every
	/// field of this class is set explicitly below instead.
	/// </summary>
	public SBBlockModel (Vector3 relativePos, Quaternion rot, Vector3 scale, float hitpoints, SBBonusType bonusType, int blockSubType, SBBlockType blockType,
	                     List<SBGameplayObjectDynamicModel> dynamics) : base(relativePos, rot, dynamics)
	{
		Scale = scale;
		Hitpoints = hitpoints;
		BonusType = bonusType;
		BlockSubType = blockSubType;
		BlockType = blockType;
	}
	
	public float Hitpoints { get; set; }
	public SBBonusType BonusType { get; set; }
	// redirect direction or boss-owned part, depending on the block type
	public int BlockSubType { get; set; }
	public SBBlockType BlockType { get; set; }
	public Vector3 Scale { get; set; }
	
	public override string DataRepresentationString()
	{
		// Hitpoints use the invariant culture, so the text has a '.' decimal point, followed by an
		// f suffix: 2.5 becomes "2.5f".
		return "new SBBlockModel(" + 
			SFDebug.StringForVector3(RelativePosition) + ", " + 
			SFDebug.StringForQuaternion(Rotation) + ", " + 
			SFDebug.StringForVector3(Scale) + ", " +
			Hitpoints.ToString(CultureInfo.InvariantCulture) + "f, " +
			"SBBonusType." + BonusType + ", " +
			BlockSubType + ", " +
			"SBBlockType." + BlockType + ", " +
			SBGameplayObjectDynamicModel.DataRepresentationStringForList(Dynamics) + ")";
	}
	
	public SBBlockModel Clone()
	{
		// Reference-type fields, including those of the base class, end up shared between the copy
		// and the original.
		return (SBBlockModel) this.MemberwiseClone();  // shallow copy
	}
	
	public override void ScalePositionAndSizeBy(float scalar)
	{
		ScalePositionAndDynamicsBy(scalar);
		// Position and dynamics are scaled by the base method first; a scale of (1, 1, 1) with
		// scalar 0.5 becomes (0.5, 0.5, 0.5).
		Scale *= scalar;
	}
}
