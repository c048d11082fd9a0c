/// <summary>
/// Contract for targets of bonus effects: add, query and remove SBBonusType values, receive a
/// near-end notice with the remaining time as a float, and report whether the target is dead.
/// </summary>
public interface SBBonusLogicApplyable
{
	bool IsDead
	{
		get;
	}

	void AddBonusType(SBBonusType bonusType);

	bool ContainsBonusType(SBBonusType bonusType);

	void BonusTypeIsNearingEnd(SBBonusType bonusType, float timeUntilEnd);

	void RemoveBonusType(SBBonusType bonusType);
}
