/// <summary>
/// Tutorial section kinds: None (0), then four intro variants valued 1 to 4.
/// </summary>
public enum SBLevelTutorialSectionInfoType
{
	None,
	FirstIntro,
	SecondIntro,
	FirstIntroV2,
	FirstIntroV3
}
