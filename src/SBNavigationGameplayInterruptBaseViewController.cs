// For forcing the player to pause the game or acknowledging something important.
public abstract class SBNavigationGameplayInterruptBaseViewController : SBNavigationViewController
{
	protected bool hasBegunAnimatingOut {get; private set;}
	
	// This view provides a look like the pause view normally.
	public override bool ShouldDisplayNavigationBar()
	{
		return false;
	}

	public float AnimationDuration()
	{
		return 0.5f;
	}

	public override bool AnimateIn()
	{
		hasBegunAnimatingOut = false;
		
		AnimateDarkBackgroundIn();
		AnimateInAllLabels();
		
		return true;
	}
	
	public override bool AnimateOut(float delay = 0)
	{
		hasBegunAnimatingOut = true;
		
		AnimateDarkBackgroundOut();
		AnimateOutAllLabels(false);
		
		return true;
	}
}
