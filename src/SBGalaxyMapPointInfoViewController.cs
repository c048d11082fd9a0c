using UnityEngine;


public class SBGalaxyMapPointInfoViewController : SBGalaxyMapNavViewController
{
	public override void LoadView()
	{
		// Do nothing to prevent loading of a view which will destroy the existing one
	}
}
