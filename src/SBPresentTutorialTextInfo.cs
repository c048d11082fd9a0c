/// <summary>
/// Holds the 3D text object used for a tutorial text presentation.
/// </summary>
public class SBPresentTutorialTextInfo {
	public SF3DTextGameObject tutorialTextGameObject;
	
	public SBPresentTutorialTextInfo(SF3DTextGameObject tutorialTextGameObjectIn) {
		this.tutorialTextGameObject = tutorialTextGameObjectIn;
	}
}
