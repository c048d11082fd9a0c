/*
 * Abstract base for placed gameplay objects that holds a position relative to a parent, a rotation
 * and a list of dynamics. Subclasses implement size scaling and a data string, and they can call
 * ScalePositionAndDynamicsBy to scale the parts shared here.
 */
using UnityEngine; 
using System.Collections.Generic;

public abstract class SBGameplayObjectModel : SBModelObject
{
	public SBGameplayObjectModel ()
	{
		Dynamics = new List<SBGameplayObjectDynamicModel>();
	}

	public SBGameplayObjectModel (Vector3 relativePos, Quaternion rot, List<SBGameplayObjectDynamicModel> dynamics)
	{
		RelativePosition = relativePos;
		Rotation = rot;
		// A null list is replaced by an empty one, so the scaling loop can run.
		Dynamics = (dynamics != null) ? dynamics : new List<SBGameplayObjectDynamicModel>();
	}
	
	// positions in terms of parent. If no parent of any level, then they are just simple world positions.
	public Vector3 RelativePosition { get; set; }  
	public Quaternion Rotation { get; set; }
	public List<SBGameplayObjectDynamicModel> Dynamics { get; set; }
	
	protected void ScalePositionAndDynamicsBy(float scalar)
	{
		// Rotation is left unchanged; only the position and each dynamic are scaled.
		RelativePosition *= scalar;
		for (int i=0; i<Dynamics.Count; i++)
		{
			Dynamics[i].ScalePositionAndSizeBy(scalar);
		}
	}
	
	public static string DataRepresentationStringForList(List<SBGameplayObjectModel> gameObjModels)
	{
		return SFDebug.StringForList("SBGameplayObjectModel", gameObjModels, model => model.DataRepresentationString());
	}
	
	/********************
	 * ABSTRACT METHODS *
	 ********************/
	public abstract void ScalePositionAndSizeBy(float scalar);
	public abstract string DataRepresentationString();
}
