/*
 * Wraps screen recording and live broadcasting. ReplayKitManager is a lazily created singleton
 * that tracks live-button presses and the time of the last stop-recording call, and reads state
 * through ReplayKit. ReplayKit declares native entry points, but every public member routes to a
 * ReplayKitEditorSimulator component that is created on first use, and replayKitAvailableOnDevice
 * is hard-coded to false. The simulator flips its state flags after short delays to imitate
 * asynchronous replies.
 */
namespace Vellelix.iOS
{
	using System.Runtime.InteropServices;
	using UnityEngine;

	public class ReplayKitManager
	{
		/// <summary>
		/// Set to SFTime.menuTime by UserPressedLiveButton; the pending flag stays true until
		/// ResetLiveButtonPendingResponse is called.
		/// </summary>
		public float lastLiveButtonPressTime { get; private set; }
		public bool liveButtonPressPendingResponse { get; private set; }
		
		private static ReplayKitManager sharedInstance = null;
		/// <summary>
		/// Starts at 0.0 and is updated by StopNonBroadcastRecordings;
		/// RecentlyStoppedNonBroadcastRecording measures from this value.
		/// </summary>
		private float lastStopRecordingCallTimeStamp = 0.0f;
		
		/// <summary>
		/// Created on first access and reused for every later access.
		/// </summary>
		public static ReplayKitManager SharedInstance
		{	
			get 
			{
				if (sharedInstance == null) 
				{	
					sharedInstance = new ReplayKitManager();	
				}
				return sharedInstance;
			} 
		}
		
		public void UserPressedLiveButton()
		{
			lastLiveButtonPressTime = SFTime.menuTime;
			liveButtonPressPendingResponse = true;
		}
		
		public void ResetLiveButtonPendingResponse()
		{
			liveButtonPressPendingResponse = false;
		}
		
		/// <summary>
		/// Because replayKitAvailableOnDevice is always false, this check and the next two
		/// short-circuit to false without reading the simulator.
		/// </summary>
		public bool IsShowingLiveIndicatorButton()
		{
			return (ReplayKit.replayKitAvailableOnDevice && ReplayKit.broadcastingIsActive && !ReplayKit.broadcastingIsPaused);
		}
		
		public bool BroadcastingIsActiveButPaused()
		{
			return (ReplayKit.replayKitAvailableOnDevice && ReplayKit.broadcastingIsActive && ReplayKit.broadcastingIsPaused);
		}
		
		/// <summary>
		/// An error counts only if lastError is non-null and non-empty.
		/// </summary>
		public bool ErrorOccured()
		{
			return (ReplayKit.replayKitAvailableOnDevice && ReplayKit.lastError != null && ReplayKit.lastError.Length > 0);
		}

		/// <summary>
		/// The timestamp is taken before the stop call, so the recent-stop window is measured from
		/// the request, not from when it completes.
		/// </summary>
		public void StopNonBroadcastRecordings()
		{
			lastStopRecordingCallTimeStamp = SFTime.menuTime;

			ReplayKit.StopRecording();
		}
		
		/// <summary>
		/// Fifteen-second window of menu time: a stop at 100.0 reports true up to 114.99 and false
		/// from 115.0.
		/// </summary>
		public bool RecentlyStoppedNonBroadcastRecording()
		{
			return SFTime.menuTime - lastStopRecordingCallTimeStamp < 15.0f;
		}
	}

	public class ReplayKit
	{
		private static ReplayKitEditorSimulator _editorSimulator;

		/// <summary>
		/// "__Internal" binds these to functions linked statically into the iOS app binary rather
		/// than to a separate library.
		/// </summary>
		[DllImport("__Internal", EntryPoint="VellelixReplayKitBroadcastingAvailable")]
		static extern int VellelixReplayKitBroadcastingAvailable();
		
		[DllImport("__Internal", EntryPoint="VellelixReplayKitBroadcastingIsActive")]
		static extern int VellelixReplayKitBroadcastingIsActive();
		
		[DllImport("__Internal", EntryPoint="VellelixReplayKitBroadcastingMicrophoneIsActive")]
		static extern int VellelixReplayKitBroadcastingMicrophoneIsActive();
		
		[DllImport("__Internal", EntryPoint="VellelixReplayKitBroadcastingWebCamIsActive")]
		static extern int VellelixReplayKitBroadcastingWebCamIsActive();

		[DllImport("__Internal", EntryPoint="VellelixReplayKitBroadcastingIsPaused")]
		static extern int VellelixReplayKitBroadcastingIsPaused();

		[DllImport("__Internal", EntryPoint="VellelixReplayKitSetupBroadcasting")]
		static extern int VellelixReplayKitSetupBroadcasting();
		
		[DllImport("__Internal", EntryPoint="VellelixReplayKitBroadcastingEndBroadcast")]
		static extern int VellelixReplayKitBroadcastingEndBroadcast();

		[DllImport("__Internal", EntryPoint="VellelixReplayKitBroadcastingPauseBroadcast")]
		static extern int VellelixReplayKitBroadcastingPauseBroadcast();

		[DllImport("__Internal", EntryPoint="VellelixReplayKitBroadcastingResumeBroadcast")]
		static extern int VellelixReplayKitBroadcastingResumeBroadcast();

		[DllImport("__Internal", EntryPoint="VellelixReplayKitBroadcastingEnableMicrophone")]
		static extern int VellelixReplayKitBroadcastingEnableMicrophone();
		
		[DllImport("__Internal", EntryPoint="VellelixReplayKitBroadcastingDisableMicrophone")]
		static extern int VellelixReplayKitBroadcastingDisableMicrophone();

		[DllImport("__Internal", EntryPoint="VellelixReplayKitBroadcastingEnableWebCam")]
		static extern int VellelixReplayKitBroadcastingEnableWebCam();
		
		[DllImport("__Internal", EntryPoint="VellelixReplayKitBroadcastingDisableWebCam")]
		static extern int VellelixReplayKitBroadcastingDisableWebCam();
		
		[DllImport("__Internal", EntryPoint="VellelixReplayKitAvailableOnDevice")]
		static extern int VellelixReplayKitAvailableOnDevice();
		
		[DllImport("__Internal", EntryPoint="VellelixReplayKitRecordingAvailable")]
		static extern int VellelixReplayKitRecordingAvailable();

        [DllImport("__Internal", EntryPoint="VellelixReplayKitLastError")]
        static extern string VellelixReplayKitLastError();

		[DllImport("__Internal", EntryPoint="VellelixReplayKitClearLastError")]
		static extern int VellelixReplayKitClearLastError();

		[DllImport("__Internal", EntryPoint="VellelixReplayKitStartRecording")]
        static extern int VellelixReplayKitStartRecording(int enableMicrophone);
		
		[DllImport("__Internal", EntryPoint="VellelixReplayKitStopRecording")]
        static extern int VellelixReplayKitStopRecording();
		
		[DllImport("__Internal", EntryPoint="VellelixReplayKitIsRecording")]
        static extern int VellelixReplayKitIsRecording();
		
		[DllImport("__Internal", EntryPoint="VellelixReplayKitPreview")]
        static extern int VellelixReplayKitPreview();
		
		[DllImport("__Internal", EntryPoint="VellelixReplayKitDiscard")]
        static extern int VellelixReplayKitDiscard();
		
		// Simulation
		
		public static ReplayKitEditorSimulator editorSimulator { get { if (_editorSimulator == null) { _editorSimulator = SBGameController.SharedInstance.AddTemporaryMonoBehavior<ReplayKitEditorSimulator>(); } return _editorSimulator; } }

		/// <summary>
		/// Invokes the given delegate immediately.
		/// </summary>
		static void doInternalCall(internalCall call) { call(); }

		// Broadcasting
		
		public static bool broadcastingIsAvailableOnDevice { get { return editorSimulator.broadcastingIsAvailableOnDevice; } }
		/// <summary>
		/// Each broadcasting member simply forwards to the simulator component, creating it if
		/// needed.
		/// </summary>
		public static bool broadcastingIsActive { get { return editorSimulator.broadcastingIsActive; } }
		public static bool broadcastingMicrophoneIsActive { get { return editorSimulator.broadcastingMicrophoneIsActive; } }
		public static bool broadcastingWebCamIsActive { get { return editorSimulator.broadcastingWebCamIsActive; } }
		public static bool broadcastingIsPaused { get { return editorSimulator.broadcastingIsPaused; } }
		public static void SetupBroadcasting() { editorSimulator.SetupBroadcasting(); }
		public static void BroadcastingEndBroadcast() { editorSimulator.BroadcastingEndBroadcast(); }
		public static void BroadcastingPauseBroadcast() { editorSimulator.BroadcastingPauseBroadcast(); }
		public static void BroadcastingResumeBroadcast() { editorSimulator.BroadcastingResumeBroadcast(); }
		public static void BroadcastingEnableMicrophone() { editorSimulator.BroadcastingEnableMicrophone(); }
		public static void BroadcastingDisableMicrophone() { editorSimulator.BroadcastingDisableMicrophone(); }
		public static void BroadcastingEnableWebCam() { editorSimulator.BroadcastingEnableWebCam(); }
		public static void BroadcastingDisableWebCam() { editorSimulator.BroadcastingDisableWebCam(); }
		
		// Recording
		
		public static bool replayKitAvailableOnDevice { get { return false; } }
		/// <summary>
		/// The recording members also forward to the simulator, apart from the hard-coded device
		/// availability.
		/// </summary>
		public static bool recordingAvailable { get { return editorSimulator.recordingAvailable; } }
        public static string lastError { get { return editorSimulator.lastError; } }
		public static void ClearLastError() { editorSimulator.ClearLastError(); }
        public static void StartRecording(bool enableMicrophone = false) { editorSimulator.StartRecording(); }
		/// <summary>
		/// In the simulator, stopping marks a recording as available.
		/// </summary>
		public static void StopRecording() { editorSimulator.StopRecording(); }
		public static bool isRecording { get { return editorSimulator.IsRecording; } }
		public static void Preview() { editorSimulator.Preview(); }
		public static void Discard() { editorSimulator.Discard(); }
	}

	/// <summary>
	/// Component that stands in for native ReplayKit, holding state flags that can be edited in the
	/// inspector and changing them when actions are called.
	/// </summary>
	public class ReplayKitEditorSimulator : SFUnityMonoBehaviour
	{
		public bool broadcastingIsActive;
		public bool broadcastingIsPaused;
		public bool broadcastingMicrophoneIsActive;
		public bool broadcastingWebCamIsActive;
		
		public bool replayKitIsAvaialbleOnDevice = true;
		public bool broadcastingIsAvailableOnDevice = true;
		
		public bool recordingAvailable;
		public string lastError;
		
		/// <summary>
		/// Changed only by StartRecording and StopRecording; exposed read-only through IsRecording.
		/// </summary>
		bool isRecording = false;

		public bool IsRecording { get { return this.isRecording; } }
		
		void Start()
		{
		}
		
		public void StartRecording() { this.isRecording = true; }
		/// <summary>
		/// Marks a recording available even if no recording was started.
		/// </summary>
		public void StopRecording() { this.isRecording = false; this.recordingAvailable = true; }
		
		public void ClearLastError() { this.lastError = null; }
		
		public void Preview() { }
		public void Discard() { }
		
		/// <summary>
		/// Each broadcast action schedules its flag change through PerformMethodAfterDelay, after
		/// 0.5, 0.25 or 0.2 seconds, so state read straight after a call still shows the old value.
		/// </summary>
		public void SetupBroadcasting() { PerformMethodAfterDelay(delegate { this.broadcastingIsActive = true; }, 0.5f, true); }
		public void BroadcastingEndBroadcast() { PerformMethodAfterDelay(delegate { this.broadcastingIsActive = false; }, 0.25f, true); }
		public void BroadcastingPauseBroadcast() { PerformMethodAfterDelay(delegate { this.broadcastingIsPaused = true; }, 0.2f, true); }
		public void BroadcastingResumeBroadcast() { PerformMethodAfterDelay(delegate { this.broadcastingIsPaused = false; }, 0.2f, true); }
		public void BroadcastingEnableMicrophone() { PerformMethodAfterDelay(delegate { this.broadcastingMicrophoneIsActive = true; }, 0.25f, true); }
		public void BroadcastingDisableMicrophone() { PerformMethodAfterDelay(delegate { this.broadcastingMicrophoneIsActive = false; }, 0.25f, true); }
		public void BroadcastingEnableWebCam() { PerformMethodAfterDelay(delegate { this.broadcastingWebCamIsActive = true; }, 0.25f, true); }
		public void BroadcastingDisableWebCam() { PerformMethodAfterDelay(delegate { this.broadcastingWebCamIsActive = false; }, 0.25f, true); }

		/// <summary>
		/// Listed in the component's inspector context menu; after 0.5 seconds it ends an active
		/// broadcast and sets lastError, which ReplayKit.lastError then returns.
		/// </summary>
		[ContextMenu("Simulate Error")]
		public void SimulateError() { PerformMethodAfterDelay(delegate { if (this.broadcastingIsActive) this.broadcastingIsActive = false; this.lastError = "ReplayKit generic error..."; }, 0.5f, true); }
	}
}
