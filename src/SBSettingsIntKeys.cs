/// <summary>
/// Int setting keys; TotalNum is 4, and TiltInputType aliases TiltInputType_iOS at 2.
/// </summary>
public enum SBSettingsIntKeys
{
	TouchInputType,
	ButtonLayoutType,
	TiltInputType_iOS,
	GraphicsLevelSetting,
	TotalNum,
	TiltInputType = TiltInputType_iOS
}
