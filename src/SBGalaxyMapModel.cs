/*
 * Holds one galaxy's universe-map data: its type, placement, required cores and entry system. The
 * constructor sets only the type, position and rotation, and starts an empty neighbor list.
 */
using  System.Collections.Generic;
using UnityEngine;

public class SBGalaxyMapModel : SBModelObject
{
	public List<SBGalaxyMapModel> NeighborGalaxies;

	public SBGalaxyType GalaxyType;

	public int RequiredCores;

	public Vector3 UniversePosition;

	public Quaternion UniverseRotation;

	public SBGalaxyMapSystemModel EntrySystem;

	public SBGalaxyMapModel (SBGalaxyType galaxyType, Vector3 position, Quaternion rotation)
	{
		this.GalaxyType = galaxyType;
		this.UniversePosition = position;
		this.UniverseRotation = rotation;
		this.NeighborGalaxies = new List<SBGalaxyMapModel> ();
	}
}
