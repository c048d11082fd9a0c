/// <summary>
/// Boss block cluster groups; MainBossBlocks2 through MainBossBlocks9 take values 4 to 11, and
/// MainBossBlocks_End is 12.
/// </summary>
public enum SBBossSubClusterType
{
	None,
	WaitingBossBlocks,
	MainBossBlocks,
	FieldBossBlocks,
	MainBossBlocks2,
	MainBossBlocks3,
	MainBossBlocks4,
	MainBossBlocks5,
	MainBossBlocks6,
	MainBossBlocks7,
	MainBossBlocks8,
	MainBossBlocks9,
	MainBossBlocks_End
}
