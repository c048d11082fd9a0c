// Stands in the sub-division count slot of the rotation and translation models: a fixed delay is one pause per loop.
public enum SBGameplayObjectLoopDelayType
{
	DelayNONE = 0,
	DelayFIXED = 1
}
