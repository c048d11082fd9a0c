/*
 * Scrolls a content transform horizontally with touch drag, momentum, and rubber banding past
 * either end. Touch positions are in units where one screen width is 1000, and
 * contentViewPosition.x runs from 0 at the left end down to -(scrollViewSize.x - size.x) at the
 * right end. Each Update passes the first input's began, moved and ended states to the touch
 * handlers, advances the scroll physics and writes the transform position. InitScrollView,
 * directly or through NewScrollViewOnGameObject, must run before the first Update.
 */
using UnityEngine;

public class SFScrollView : MonoBehaviour {
	const bool ENABLE_FRAMERATE_INDEPENDENCE = true;
	const float ITERATION_VALUE = 167.0f;

	/// <summary>
	/// Largest overshoot past either end during free motion; while dragging it instead damps the
	/// overshoot as a divisor.
	/// </summary>
	const int SCROLLVIEW_MAX_BEYONDBOUNDS = 160;
	
	// Scroll Amortization/Dampening
	const float STANDING_STILL_DECAY = (0.75f);
	const float GENERAL_DECAY = (0.1f); // Normal decay once the touch finger is released
	const float RUBBER_BANDING_DECAY = (0.1f); // Decay once the thumbnails are outside "inside_bounds"
	/// <summary>
	/// Past the left end the per-step decay grows by position / 1000, so 50 units past gives a
	/// factor of 1 - 0.15 = 0.85.
	/// </summary>
	const int RUBBER_BAND_EXCEEDED_BOUNDS_DISTANCE_MULTIPLIER = 1000;
	const int MAX_SPEED_FOR_RUBBER_BAND_CHECK = 20;
	const float MIN_SPEED_FOR_RUBBER_BAND_CHECK = 0.25f;

	public SFRectSides TouchInputPercentageBounds;
	/// <summary>
	/// Screen-fraction region where a touch may start a scroll; moves and ends count wherever they
	/// happen.
	/// </summary>
	[SerializeField]
	private Vector2 scrollViewSize;
	[SerializeField]
	private Vector2 size;

	private Transform contentView;
	private Vector2 contentViewPosition;
	private float horizontalVelocity;
	private bool touchDown;
	private Vector2 initialTouchPoint;
	private Vector2 lastTouchPoint;
	private Vector2 initialContentViewPosition;
	private float timeSinceLastTouchEvent;
	private Vector2 previousPoint;
	
	
	// Rubber banding state booleans
	private bool rubberBandingRight;
	private bool rubberBandingLeft;

	private bool touchInputDisabled;
	
	static int kBaseWidthUnits = 1000;

		// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		SFInputPositionArray currentInputs = SFInputController.SharedInstance.CurrentInputPositionArray();
		SFInputPosition input = currentInputs.FirstInputPositionForId(0);


		if(input != null){
			Vector2 touchPosition = input.PercentagePosition() * kBaseWidthUnits;
			if(input.InputState() == SFInputPositionState.Began){
				Vector2 screenPos = input.Position();
				if(TouchInputPercentageBounds.ContainsPoint(new Vector2(screenPos.x/Screen.width, screenPos.y/Screen.height))){
					scrollTouchBeganAt(touchPosition);
				}

			}else if(input.InputState() == SFInputPositionState.Moved){
				scrollTouchMovedAt(touchPosition);
			}else if(input.InputState() == SFInputPositionState.Ended){
				scrollTouchEndedAt(touchPosition);
			}
		}

		UpdateScrollingLogic(SFTime.menuDeltaTime);


		// While a held drag exceeds 2.5% of the touch region's width, every Update cancels all
		// input through SFInputController.
		if(touchDown && CurrentInputTouchDragDistancePercentage() > 0.025f){
			SFInputController.SharedInstance.CancelAllInput();
		}

	}

	public static SFScrollView NewScrollViewOnGameObject(GameObject gameObj, float screenWidths = 2){
		SFScrollView scrollView = new GameObject("ScrollView ContentView").AddComponent<SFScrollView>();
		SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(scrollView.gameObject, gameObj);
		// With the default of 2 screen widths the scroll size is 2000 units, giving a range of 0
		// to -1000.
		scrollView.InitScrollView(new Vector2(kBaseWidthUnits*screenWidths, Screen.height));
		return scrollView;
	}

	public void AddSubview(GameObject subGameObj){
		subGameObj.transform.parent = contentView;
	}


	public void InitScrollView(Vector2 scrollViewSizeIn){
		scrollViewSize = scrollViewSizeIn;
		size = new Vector2(kBaseWidthUnits, Screen.height);

		contentView = transform;

		if(TouchInputPercentageBounds.IsZero()){
			TouchInputPercentageBounds = new SFRectSides(0, 1, 1, 0);
		}
	}


	public void OverrideSize(Vector2 sizeOverride){
		size = sizeOverride;
	}


	void UpdateScrollingLogic(float timeDelta){
		
		// Deltas of at least half of ITERATION_VALUE are split into whole steps of that size;
		// smaller ones round to zero and run as one step with the real delta. Velocity and decay
		// change per step, not per second.
		int iterations = Mathf.RoundToInt(timeDelta / ITERATION_VALUE);
		
		if(iterations > 0)
		{			
			for (int i = 0; i < iterations; ++i) 
			{
				UpdateScrolling(ITERATION_VALUE);
			}					
		}
		else
		{
			UpdateScrolling(timeDelta);
		}
	}
	
	void UpdateScrolling(float timeDelta){
		if (touchDown && !touchInputDisabled) {
			// While the finger is held, each step with no move event since the last one multiplies
			// velocity by 0.75, so holding still before release drains momentum.
			if (timeSinceLastTouchEvent > 0) {
				horizontalVelocity *= STANDING_STILL_DECAY;
			}
			
			timeSinceLastTouchEvent += timeDelta;
		} else {
			// Free motion uses the hard clamp, which stops 160 units past either end and zeroes
			// velocity there.
			moveContentViewToXWithBoundsCheck(contentViewPosition.x + horizontalVelocity, false);
			
			// Once below 20, a position more than 1 unit past the left end or past the right end
			// starts banding back; below 0.25 inside the range both flags clear.
			if (Mathf.Abs(horizontalVelocity) < MAX_SPEED_FOR_RUBBER_BAND_CHECK && contentViewPosition.x > 1){
				contentViewHorizontallyCameToAStopLeftOfContentArea();
			}else if (Mathf.Abs(horizontalVelocity) < MAX_SPEED_FOR_RUBBER_BAND_CHECK && contentViewPosition.x < -(scrollViewSize.x - size.x)){
				contentViewHorizontallyCameToAStopRightOfContentArea();
			}else if (Mathf.Abs(horizontalVelocity) < MIN_SPEED_FOR_RUBBER_BAND_CHECK){
				contentViewHorizontallyCameToAStopInsideContentArea();
			}
			
			if (rubberBandingRight){
				// Banding pulls back 10% of the overshoot per step: 100 units past the left end
				// gives a velocity of -10.
				horizontalVelocity = -(contentViewPosition.x * RUBBER_BANDING_DECAY);
			} else if (rubberBandingLeft){
				horizontalVelocity = RUBBER_BANDING_DECAY * Mathf.Abs(scrollViewSize.x - size.x + contentViewPosition.x);
			} else if (contentViewPosition.x > 0) {
				horizontalVelocity *= 1-(GENERAL_DECAY + contentViewPosition.x / RUBBER_BAND_EXCEEDED_BOUNDS_DISTANCE_MULTIPLIER);
			} else {
				horizontalVelocity *= 1-GENERAL_DECAY;
			}
		}

		// Scroll units become local position through a fixed factor, so -1000 gives -20.8.
		contentView.transform.localPosition = new Vector3(contentViewPosition.x / 100.0f * 2.08f, contentViewPosition.y, 0);
		
	}
	
	/// <summary>
	/// During a drag (boundsCheck true) overshoot is divided by size.x / 160, so with size.x 1000 a
	/// finger 100 units past the left end moves the content only 16 past it; otherwise the position
	/// is hard-clamped at 160 past either end.
	/// </summary>
	void moveContentViewToXWithBoundsCheck (Vector2 p, bool boundsCheck) {

		if (boundsCheck) {
			if (p.x < -(scrollViewSize.x - size.x)) {
				float beyondDistance = Mathf.Abs(-(scrollViewSize.x - size.x) - p.x);
				p.x = -(scrollViewSize.x - size.x) - beyondDistance / (size.x/SCROLLVIEW_MAX_BEYONDBOUNDS);
			} else if (p.x > 0) {
				p.x = p.x / (size.x/SCROLLVIEW_MAX_BEYONDBOUNDS);
			}
		} else {
			if (p.x < -(scrollViewSize.x - size.x) - SCROLLVIEW_MAX_BEYONDBOUNDS) {
				p.x = -(scrollViewSize.x - size.x) - SCROLLVIEW_MAX_BEYONDBOUNDS;
				horizontalVelocity = 0;
			} else if (p.x > SCROLLVIEW_MAX_BEYONDBOUNDS) {
				p.x = SCROLLVIEW_MAX_BEYONDBOUNDS;
				horizontalVelocity = 0;
			}
		}
		contentViewPosition = p;
	}
	
	void moveContentViewToXWithBoundsCheck (float x, bool boundsCheck)
	{
		moveContentViewToXWithBoundsCheck(new Vector2(x, contentViewPosition.y), boundsCheck);
	}

	void setScrollWidth (float newWidth)
	{
		scrollViewSize.x = newWidth;
	}
	
	float scrollWidth ()
	{
		return scrollViewSize.x;
	}
	
	/// <summary>
	/// Records the anchors for this drag; later moves apply the finger's offset from
	/// initialTouchPoint to initialContentViewPosition.
	/// </summary>
	void setInitialTouchToPosition (Vector2 p)
	{
		previousPoint = contentViewPosition;
		lastTouchPoint = initialTouchPoint = p;
		initialContentViewPosition = contentViewPosition;
		timeSinceLastTouchEvent = 0;
	}
	
	void scrollTouchBeganAt (Vector2 p)
	{		
		//Set the state to false when a finger touches the screen surface so release the rubber banding
		
		// Handle scroll by direct interaction
		rubberBandingRight = false;
		rubberBandingLeft = false;
		// A new touch stops rubber banding and momentum at once.
		horizontalVelocity = 0;
		touchDown = true;
		setInitialTouchToPosition (p);	
	}
	
	void scrollTouchMovedAt (Vector2 p)
	{	
		if (touchDown && !touchInputDisabled){
			lastTouchPoint = p;
	
			previousPoint = contentViewPosition;
			timeSinceLastTouchEvent = 0;
			moveContentViewToXWithBoundsCheck(initialContentViewPosition.x + (p.x - initialTouchPoint.x), true);
			
			// Velocity is the position change from the latest move, which carries on as momentum
			// after release.
			horizontalVelocity = contentViewPosition.x - previousPoint.x;
		}
	}
	
	void scrollTouchEndedAt (Vector2 p)
	{
		touchDown = false;
	}
	
	void contentViewHorizontallyCameToAStopInsideContentArea()
	{
		rubberBandingRight = false;
		rubberBandingLeft = false;
	}
	
	void contentViewHorizontallyCameToAStopLeftOfContentArea()
	{
		rubberBandingRight = true;
		rubberBandingLeft = false;
	}

	void contentViewHorizontallyCameToAStopRightOfContentArea()
	{
		rubberBandingLeft = true;
		rubberBandingRight = false;
	}

	/// <summary>
	/// Uses kBaseWidthUnits rather than size.x as the visible width; in a 2000-unit view, scrolling
	/// 500 gives 0.5.
	/// </summary>
	public float PercentageScrolled(){
		return ScrollXPosition()/(scrollViewSize.x - kBaseWidthUnits);
	}

	/// <summary>
	/// Writes the position directly without clearing velocity or checking touch state.
	/// </summary>
	public void SetPercentageScrolled(float percentage){
		this.contentViewPosition.x = -percentage * (scrollViewSize.x - kBaseWidthUnits);
	}

	public float ScrollXPosition(){
		return -1f * this.contentViewPosition.x;
	}

	/// <summary>
	/// Ignored while a finger is down; otherwise momentum is cleared along with the jump.
	/// </summary>
	public void SetScrollXPosition(float newScrollXPosition){
		if(this.touchDown){
			return;
		}

		horizontalVelocity = 0;
		this.contentViewPosition.x = -1 * newScrollXPosition;
	}

	public void DisableTouchInput(){
		this.touchInputDisabled = true;
	}

	public float CurrentInputTouchDragDistancePercentage(){
		// Measured on X only, against the touch region's width in scroll units.
		float distance = Mathf.Abs(initialTouchPoint.x - lastTouchPoint.x)/(TouchInputPercentageBounds.width*kBaseWidthUnits);
		return distance;
	}


	[ContextMenu("Print Current Scroll X")]
	void PrintCurrentScrollX(){
		Debug.Log(ScrollXPosition());
	}

	[ContextMenu("Print Width Based on Scroll")]
	void PrintWidthBasedOnCurrentScrollX(){
		// Converts the scroll offset into screen widths, so 500 gives 1.5.
		Debug.Log(1f + ScrollXPosition()/kBaseWidthUnits);
	}
}
