/// <summary>
/// Describes what happens once outgoing music has faded out: the play state it ends in and,
/// optionally, which music asset plays next, how long that asset fades in and whether it restarts
/// from the beginning.
/// </summary>
internal class SBMusicPostFadeOutSetup {
	public SBMusicController.SBMusicAssetType nextMusicAssetType;
	public bool nextMusicStartFromBeginning;
	public SBMusicPlayState outgoingEndPlayState;
	public float newMusicFadeIn;
	
	/// <summary>
	/// Sets the next asset to None and leaves the fade-in at 0 and the restart flag false, so no
	/// follow-up track is described.
	/// </summary>
	public SBMusicPostFadeOutSetup(SBMusicPlayState outgoingEndStateIn)
	{
		outgoingEndPlayState = outgoingEndStateIn;
		nextMusicAssetType = SBMusicController.SBMusicAssetType.None;
	}
	
	public SBMusicPostFadeOutSetup(SBMusicController.SBMusicAssetType musicAssetTypeIn, SBMusicPlayState outgoingEndStateIn,
	                               float newMusicFadeInIn, bool nextMusicStartFromBeginningIn)
	{
		nextMusicAssetType = musicAssetTypeIn;
		outgoingEndPlayState = outgoingEndStateIn;
		newMusicFadeIn = newMusicFadeInIn;
		nextMusicStartFromBeginning = nextMusicStartFromBeginningIn;
	}
}
