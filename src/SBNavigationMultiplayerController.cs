/*
 * Shows two labels that each start an automatic multiplayer session through the main navigation
 * controller over the Unity master server connection type, one as server and one as client, both
 * with a final argument of 1.
 */
using UnityEngine;

public class SBNavigationMultiplayerController : SBNavigationViewController
{
	
	public override string Title
	{
		get
		{
			return "Multiplayer";
		}
	}
	
	public override void LoadView()
	{
		AddSelectableLabel("Auto Connect Host", new Vector3(0, 0.2f, 0f), TappedAutoConnectHost, SBTextAlignment.Center, 1f, 1f, 0.5f);
		AddSelectableLabel("Auto Connect Client", new Vector3(0, 0f, 0f), TappedAutoConnectClient, SBTextAlignment.Center, 1f, 1f, 0.5f);
	}

	public void TappedAutoConnectHost(SF3DTextGameObject textLabel)
	{
		// The cast throws InvalidCastException if NavController is not an
		// SBMainNavigationController.
		SFMultiplayerConnectionType connectionType = SFMultiplayerConnectionType.UnityMasterServer;
		((SBMainNavigationController)(this.NavController)).BeginNewAutoConnectMultiplayerSession(connectionType, SFMultiplayerModeType.Server, 1);
	}

	public void TappedAutoConnectClient(SF3DTextGameObject textLabel)
	{
		SFMultiplayerConnectionType connectionType = SFMultiplayerConnectionType.UnityMasterServer;
		((SBMainNavigationController)(this.NavController)).BeginNewAutoConnectMultiplayerSession(connectionType, SFMultiplayerModeType.Client, 1);
	}
}
