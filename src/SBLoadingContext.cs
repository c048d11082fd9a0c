using UnityEngine;

/// <summary>
/// SBLoadingContext is a very simple class, just containing what will be needed
/// for it to work no matter how many levels of indirection it goes through
/// i.e. it will go through many parts of UnityScript and CSharp that have no
/// knowledge of each other. 
/// 
/// If this proves unworkable, we will have to add a set of interfaces
/// that are more useful for the specific loading context methods.
/// </summary>
public class SBLoadingContext {
	public delegate void LoadingContextDelegate(SBLoadingContext loadingContext);
	
	private LoadingContextDelegate loadedAnotherUnitCallback;

	/// <summary>
	/// Initializes a new instance of the <see cref="SBLoadingContext"/> class.
	/// </summary>
	/// <param name='loadingMonoBehaviorIn'>
	/// Loading mono behavior in.
	/// </param>
	/// <param name='loadedAnotherUnitCallbackIn'>
	/// Loaded another unit callback in.
	/// </param>
	/// <param name='unitsToLoad'>
	/// Units to load.
	/// </param>
	public SBLoadingContext(MonoBehaviour loadingMonoBehaviorIn, LoadingContextDelegate loadedAnotherUnitCallbackIn, int unitsToLoad)
	{
		LoadingMonoBehavior = loadingMonoBehaviorIn;
		
		loadedAnotherUnitCallback = loadedAnotherUnitCallbackIn;		
		UnitsToLoad = unitsToLoad;
	}
	
	/// <summary>
	/// Gets a value indicating whether this <see cref="SBLoadingContext"/> loading is complete.
	/// </summary>
	/// <value>
	/// <c>true</c> if loading is complete; otherwise, set to <c>false</c> if loading is not complete.
	/// </value>
	public bool LoadingIsComplete { get; private set; }
	
	/// <summary>
	/// Gets the loading mono behavior.
	/// </summary>
	/// <value>
	/// The loading mono behavior.
	/// </value>
	public MonoBehaviour LoadingMonoBehavior { get; private set; }
	
	/// <summary>
	/// Gets the units to load.
	/// </summary>
	/// <value>
	/// The units to load.
	/// </value>
	public int UnitsToLoad { get; private set; }
	
	/// <summary>
	/// Gets the units loaded so far.
	/// </summary>
	/// <value>
	/// The units loaded so far.
	/// </value>
	public int UnitsLoadedSoFar { get; private set; }
	
	/// <summary>
	/// Marks the loading complete.
	/// </summary>
	public void MarkLoadingComplete()
	{
		LoadingIsComplete = true;
	}
	
	/// <summary>
	/// Tell the loading context when another unit is loaded
	/// </summary>
	public void DidLoadAnotherUnit()
	{
		UnitsLoadedSoFar++;
		
		if(loadedAnotherUnitCallback != null)
		{
			loadedAnotherUnitCallback(this);
		}
		else
		{
			Debug.LogWarning("No loadedAnotherUnitCallback set");
		}
	}
}
