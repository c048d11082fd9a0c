/// <summary>
/// Enumerations for boss data: boss-owned block subtypes, destruction visuals, the cluster roles
/// passed to AddCluster, and the intro and block build-up animation styles.
/// </summary>
public enum SBBossOwnedBlockSubType
{
    None,
    BossPlaceholderReference,
    BossSecondOrdinance,
    BossFirstOrdinance,
    BossFourthOrdinance
}

public enum SBBossVisualDestructionType
{
    Laser,
    Mortar,
    Missiles,
    None
}

public enum SBBossSubClusterType
{
    None,
    WaitingBossBlocks,
    MainBossBlocks,
    FieldBossBlocks,
    FirstPhase,
    SecondPhase,
    ThirdPhase,
    FourthPhase,
    FifthPhase,
    SixthPhase,
    SeventhPhase,
    EighthPhase
}

public enum SBBossIntroAnimationType
{
    Normal,
    QuickSetup
}

public enum SBBossBlockBuildUpAnimationType
{
    Normal,
    SortedBackToFront
}
