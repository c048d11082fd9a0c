/*
 * Map-point input responder that also holds a public galaxy map model reference.
 */
using UnityEngine;

public class SBGalaxyMapGalaxyPointInputResponder : SBGalaxyMapPointInputResponder
{
    public SBGalaxyMapModel GalaxyModel;
}
