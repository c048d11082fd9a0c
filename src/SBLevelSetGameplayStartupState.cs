/// <summary>
/// Start settings for a level set: the level index, ore multiplier level, health percentage
/// (defaults to full, 1.0) and duration.
/// </summary>
public class SBLevelSetGameplayStartupState : SBModelObject
{
	public int StartLevel;
	public int StartOreMultiplierLevel;
	public float StartHealthPercentage = 1.0f;
	public float StartLevelSetDuration;

	public SBLevelSetGameplayStartupState ()
	{

	}
	
	public SBLevelSetGameplayStartupState (int startLevelIn)
	{
		StartLevel = startLevelIn;
	}
}
