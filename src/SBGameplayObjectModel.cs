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
		Dynamics = (dynamics != null) ? dynamics : new List<SBGameplayObjectDynamicModel>();
	}
	
	// positions in terms of parent. If no parent of any level, then they are just simple world positions.
	public Vector3 RelativePosition { get; set; }  
	public Quaternion Rotation { get; set; }
	public List<SBGameplayObjectDynamicModel> Dynamics { get; set; }
	
	protected void ScalePositionAndDynamicsBy(float scalar)
	{
		RelativePosition *= scalar;
		for (int i=0; i<Dynamics.Count; i++)
		{
			Dynamics[i].ScalePositionAndSizeBy(scalar);
		}
	}
	
	public static string DataRepresentationStringForList(List<SBGameplayObjectModel> gameObjModels)
	{
		if (gameObjModels == null || gameObjModels.Count == 0)
		{
			return "null";
		}
		
		string combinedDynamicsDataRep = "new List<SBGameplayObjectModel>(new SBGameplayObjectModel[]{";
		for (int i=0; i<gameObjModels.Count; i++)
		{
			SBGameplayObjectModel dyn = gameObjModels[i];
			combinedDynamicsDataRep += dyn.DataRepresentationString();
			
			if (i != gameObjModels.Count - 1)
			{
				combinedDynamicsDataRep += ", ";
			}
		}
		combinedDynamicsDataRep += "})";	
		
		return combinedDynamicsDataRep;
	}
	
	/********************
	 * ABSTRACT METHODS *
	 ********************/
	public abstract void ScalePositionAndSizeBy(float scalar);
	public abstract string DataRepresentationString();
}
