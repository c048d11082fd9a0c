/*
 * Defines the game's multiplayer event types and the controller that sends and receives them over
 * an SFMultiplayerController connection. Each event writes its fields into fixed payload word
 * slots in DataBytes and reads the same slots back in PopulateWithData, so the slot order in both
 * methods must match. SBMultiplayerController pumps the connection every frame. Once all players
 * are ready, it streams game area, paddle and multi-ball state with unreliable transmission and
 * sends level-change notices reliably. It routes incoming data by event type to the current
 * gameplay context.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


#region SBMultiplayerEventMultiBallState
// structure for a player's ball state
public struct SBSingleBallState {
	public Vector2 Position;
	public Vector2 Velocity;

	public SBSingleBallState(Vector2 pos, Vector2 vel) {
		this.Position = pos;
		this.Velocity = vel;
	}

}

/// <summary>
/// Carries the position and velocity of each ball of one player in a single event.
/// </summary>
public class SBMultiplayerEventMultiBallState : SBMultiplayerEvent {

	/// <summary>
	/// Filled by AddBallState before sending; PopulateWithData clears it and rebuilds it from the
	/// received payload.
	/// </summary>
	public List<SBSingleBallState> BallStates = new List<SBSingleBallState>();


	public SBMultiplayerEventMultiBallState() : base(SBMultiplayerEventType.MultiBallState) {

	}

	public SBMultiplayerEventMultiBallState(byte[] initialData) : base (initialData) {
	}

	#region interface
	public  void AddBallState(Vector2 position, Vector2 velocity) {
        SBSingleBallState state = new SBSingleBallState();
        state.Position = position;
        state.Velocity = velocity;
		BallStates.Add(state);
	}
	#endregion

	#region SFMultiplayerEvent Required Methods

	public override byte[] DataBytes () {
		int numBalls = BallStates.Count;
		// Word 0 holds the ball count and each ball takes four float words after it, so two balls
		// need 9 words.
		int dataLength = numBalls * 4 + 1; // 4 floats per ball + 1
        byte[] dataBytes = NewDataWithPayloadIntSize(dataLength);

		SetDataToIntValueAtPayloadIntIndex(dataBytes, numBalls, 0);

		for (int i = 0; i < numBalls; i++ ) {
			// Ball i starts at word 4i + 1, holding position x, position y, velocity x and
			// velocity y, the same order PopulateWithData reads.
			int payloadStart = i * 4 + 1; // per ball values + 1

			SBSingleBallState state = BallStates[i];
			SetDataToFloatValueAtPayloadIntIndex(dataBytes, state.Position.x, 0 + payloadStart);
			SetDataToFloatValueAtPayloadIntIndex(dataBytes, state.Position.y, 1 + payloadStart);
			
			SetDataToFloatValueAtPayloadIntIndex(dataBytes, state.Velocity.x, 2 + payloadStart);
			SetDataToFloatValueAtPayloadIntIndex(dataBytes, state.Velocity.y, 3 + payloadStart);
		}

        return dataBytes;
	}

	public override void PopulateWithData (byte[] dataIn) {
		base.PopulateWithData(dataIn);

		BallStates.Clear();

		int payloadWords = PayloadWordSizeForDataBytes(dataIn);
		// An empty payload leaves BallStates empty instead of reading a count word that is not
		// there.
		if (payloadWords < 1) {
			return;
		}

		int numBalls = IntValueForDataAtPayloadIntIndex(dataIn, 0);
		// The sent count is clamped to what the payload can actually hold. A 7-word payload gives
		// (7 - 1) / 4 = 1 ball even if word 0 claims more, and a negative count skips the loop.
		int maxBalls = (payloadWords - 1) / 4; // 4 floats per ball + 1
		if (numBalls > maxBalls) {
			numBalls = maxBalls;
		}

		for (int i = 0; i < numBalls; ++i) {
			int payloadStart = i * 4 + 1;

			SBSingleBallState state = new SBSingleBallState();
			state.Position = new Vector2(FloatValueForDataAtPayloadIntIndex(dataIn, 0 + payloadStart),FloatValueForDataAtPayloadIntIndex(dataIn, 1 + payloadStart)); 
			state.Velocity = new Vector2(FloatValueForDataAtPayloadIntIndex(dataIn, 2 + payloadStart),FloatValueForDataAtPayloadIntIndex(dataIn, 3 + payloadStart));  
			BallStates.Add(state);
		}

	}

	#endregion

}
#endregion

#region SBMultiplayerEventPaddleState

/// <summary>
/// Carries one player's paddle position, weapon state and missile launch count in three payload
/// words.
/// </summary>
public class SBMultiplayerEventPaddleState : SBMultiplayerEvent {

	public float CurrentPosition { get; set; }
    public SBMultiplayerEventPaddleWeaponStateType WeaponState { get; set; }
    public int MissileLaunches { get; set; }

	public SBMultiplayerEventPaddleState() : base(SBMultiplayerEventType.PaddleState) {

	}

	public SBMultiplayerEventPaddleState(byte[] initialData) : base (initialData) {
	}


	#region SFMultiplayerEvent Required Methods
	
	public override byte[] DataBytes () {
		byte[] data = NewDataWithPayloadIntSize(3);
		
		SetDataToFloatValueAtPayloadIntIndex(data,CurrentPosition,0);
        SetDataToIntValueAtPayloadIntIndex(data, (int)WeaponState, 1);
        SetDataToIntValueAtPayloadIntIndex(data, MissileLaunches, 2);

		return data;
	}

	public override void PopulateWithData (byte[] dataIn) {
		base.PopulateWithData(dataIn);

		// The payload must be exactly three words: the position as a float, then the weapon state
		// and missile launches as ints.
		SFDebug.Assert(PayloadWordSizeForDataBytes(dataIn) == 3, "misaligned data...");

		this.CurrentPosition = FloatValueForDataAtPayloadIntIndex(dataIn,0);
        this.WeaponState = (SBMultiplayerEventPaddleWeaponStateType)IntValueForDataAtPayloadIntIndex(dataIn,1);
        this.MissileLaunches = IntValueForDataAtPayloadIntIndex(dataIn,2);
	}
	
	#endregion
	

}
#endregion

#region SBMultiplayerEventWillBeginNewLevel

/// <summary>
/// Announces the level number a player is moving to and the synced connection time at which that
/// level starts.
/// </summary>
public class SBMultiplayerEventWillBeginNewLevel : SBMultiplayerEvent {

    public int LevelNumber { get; set; }
    public float NextLevelStartTime { get; set; } // should be set to SyncedTime + LevelStartTimeout


    public SBMultiplayerEventWillBeginNewLevel() : base(SBMultiplayerEventType.WillBeginNextLevel) {
    }

    public SBMultiplayerEventWillBeginNewLevel(byte[] initialData) : base(initialData) {
    }

    public override byte[] DataBytes() {
        byte[] data =  NewDataWithPayloadIntSize(2);

        SetDataToIntValueAtPayloadIntIndex(data, LevelNumber, 0); 
        SetDataToFloatValueAtPayloadIntIndex(data, NextLevelStartTime, 1); 


        return data;
    }

    public override void PopulateWithData(byte[] dataIn) {
        base.PopulateWithData(dataIn);
	
        LevelNumber = IntValueForDataAtPayloadIntIndex(dataIn, 0);
        NextLevelStartTime = FloatValueForDataAtPayloadIntIndex(dataIn, 1);
    }

}

#endregion

#region SBMultiplayerEventMiscellaneous

/// <summary>
/// Generic event identified by MiscType with three integer identifiers; on receipt this controller
/// only logs it on screen.
/// </summary>
public class SBMultiplayerMiscellaneousEvent : SBMultiplayerEvent {

    public SBMultiplayerMiscEventType MiscType { get; private set; }
    public int WhoId { get; set; }
    public int HowId { get; set; }
    public int WhatId { get; set; }

	public SBMultiplayerMiscellaneousEvent(SBMultiplayerMiscEventType miscEventType) : base(SBMultiplayerEventType.Miscellaneous) {
        MiscType = miscEventType;
    }

	public SBMultiplayerMiscellaneousEvent(byte[] initialData) : base (initialData) {
	}


	#region SFMultiplayerEvent Required Methods
	
	public override byte[] DataBytes () {
		// Four words: the misc type first, then the who, how and what identifiers.
		byte[] data = NewDataWithPayloadIntSize(4);
		
        SetDataToIntValueAtPayloadIntIndex(data, (int)MiscType, 0);
		SetDataToIntValueAtPayloadIntIndex(data, WhoId, 1);
        SetDataToIntValueAtPayloadIntIndex(data, HowId, 2);
        SetDataToIntValueAtPayloadIntIndex(data, WhatId, 3);

		return data;
	}
	
	public override void PopulateWithData (byte[] dataIn) {
		base.PopulateWithData(dataIn);
		
        MiscType = (SBMultiplayerMiscEventType)IntValueForDataAtPayloadIntIndex(dataIn, 0);
		WhoId = IntValueForDataAtPayloadIntIndex(dataIn, 1);
        HowId = IntValueForDataAtPayloadIntIndex(dataIn, 2);
        WhatId = IntValueForDataAtPayloadIntIndex(dataIn, 3);
	}
	
	#endregion
	
	

}

#endregion

#region SBMultiplayerController
/// <summary>
/// Bridges the game instance and the multiplayer connection. It acts as the connection's event
/// delegate, and gameInstance supplies the current gameplay context that state is sent from and
/// delivered to.
/// </summary>
public class SBMultiplayerController : ISFMultiplayerEventDelegate {


    private const float kGameAreaStateUpdateInterval = 0.2f; // 5 hz 

	private SBGameInstanceController gameInstance;

	private SFMultiplayerController multiplayerConnection;


    // current state sending!
    public float timeSinceLastGameAreaStateUpdate = 0.0f;

	public SBMultiplayerController(SBGameInstanceController instanceController) {
		gameInstance = instanceController;
	}

    /// <summary>
    /// Set only by AllPlayersConnectedAndReady and cleared by Reset; the state streaming in Update
    /// runs only while it is true.
    /// </summary>
    public bool IsActive { get; private set; }

	public void Update() {
		if (multiplayerConnection != null) {
			// The connection is updated before the active check, so it keeps being updated while
			// players are still being found.
			multiplayerConnection.Update();
		}

        SBGameplayContext currentContext = GameplayContext;
        
        if (IsActive && currentContext != null) {
            
            // game area state
            timeSinceLastGameAreaStateUpdate += SFTime.realDeltaTime;
            // Game area state goes out at most once every 0.2 seconds, while paddle and multi-ball
            // state below are sent every frame; all three use unreliable transmission.
            if (timeSinceLastGameAreaStateUpdate >= kGameAreaStateUpdateInterval) {
                // build the paddle state and send!
                AddEventToSendWithMode(currentContext.MultiplayerGameAreaState(), SFMultiplayerTransmissionMode.Unreliable);
                timeSinceLastGameAreaStateUpdate = 0.0f;
            }

            // player paddle state
            AddEventToSendWithMode(currentContext.PlayerMultiplayerPaddleState(), SFMultiplayerTransmissionMode.Unreliable);

            // multiball state
            AddEventToSendWithMode(currentContext.GameAreaController.MultiplayerPlayerMultiBallState(), SFMultiplayerTransmissionMode.Unreliable);
        
        }
	}


	private SBGameplayContext GameplayContext {
		get {
            // Callers check this for null before use, since the gameplay controller may have no
            // current context.
            return gameInstance.GameplayController.CurrentContext;
		}
	}

	#region interface

	public void BeginLookingAsModeForNumberOfPlayers(SFMultiplayerConnectionType connectionType, SFMultiplayerModeType mode, int numPlayersToFind) {

		if (multiplayerConnection != null) {
			SFDebug.LogWarning("SFMultiplayerController inst already existed in SBMultiplayerController BeginLookingAsModeForNumberOfPlayers", null);
		}

		// A new connection replaces any existing one, with the warning above as the only signal.
		// This controller is made its event delegate before auto-connect starts.
		multiplayerConnection = new SFMultiplayerController();
		multiplayerConnection.EventDelegate = this;
		multiplayerConnection.AutoConnectWithNumberOfPlayersOverConnectionTypeWithMode(numPlayersToFind, connectionType, mode);
	}

    public void Reset() {
        IsActive = false;
    }

    #region SBGameplayContext callbacks
    public void DidFinishGameplayContext(SBGameplayContext gameplayContext) {
        
    }

    public void WillBeginNewGameplayContext(SBGameplayContext gameplayContext, float delayToStartNextLevel) {
        // tell the peers that we're going to start a new context
        SBMultiplayerEventWillBeginNewLevel willNewLevelEvent = new SBMultiplayerEventWillBeginNewLevel();
        willNewLevelEvent.LevelNumber = gameplayContext.LevelIndex;
        // Requires an existing connection. The start time is given in synced connection time so
        // that all peers read it the same way; for example, synced time 100 plus a 3 second delay
        // sends 103.
        willNewLevelEvent.NextLevelStartTime = multiplayerConnection.SyncedTimeValue() + delayToStartNextLevel;

        // Sent with reliable transmission, unlike the per-frame state updates.
        AddEventToSendWithMode(willNewLevelEvent, SFMultiplayerTransmissionMode.Reliable);
    }



    #endregion

	public float ConnectionTimeValue() {
		if (multiplayerConnection != null) {
			return multiplayerConnection.SyncedTimeValue();
		}
		// -1 signals that no connection exists yet.
		return -1.0f;
	}

    public SBPlayerModel PlayerModelForPeerId(int peerId) {
        Debug.LogError("Will need to implement this...");
        return null;
    }
    
    /// <summary>
    /// Like AddEventToSendWithMode, these use multiplayerConnection directly, so
    /// BeginLookingAsModeForNumberOfPlayers must have run first.
    /// </summary>
    public void SendSingleFloatWithEventTypeAndMode(float value, SBMultiplayerEventType eventType, SFMultiplayerTransmissionMode mode) {
        multiplayerConnection.SendSingleFloatWithIdTypeAndMode(value, (int)eventType, mode);
    }

    public void SendSingleIntWithEventTypeAndMode(int value, SBMultiplayerEventType eventType, SFMultiplayerTransmissionMode mode) {
        multiplayerConnection.SendSingleIntWithIdTypeAndMode(value, (int)eventType, mode);
    }


    public void AddEventToSendWithMode(SFMultiplayerEvent theEvent, SFMultiplayerTransmissionMode mode) {
        multiplayerConnection.AddEventForTransmissionWithMode(theEvent, mode);
    }


	#endregion

    #region ISFMultiplayerEventDelegate


    public void AllPlayersConnectedAndReady() {
        SFDebug.LogOnScreen("*** ! All Connected And Ready! ***");
        // Marks the controller active so Update starts streaming state, then notifies the game
        // instance.
        IsActive = true;
        gameInstance.AllNetworkPlayersAreConnected();
	}

    public void ConnectionEstablishedWithPeer(int peerId) {
        SFDebug.LogOnScreen("*** Connected to peer: " + peerId, true);

        gameInstance.DidConnectToPeerId(peerId);

    }

    public void ConnectionLostWithPeer(int peerId) {
        SFDebug.LogOnScreen("*** Disconnected from peer: " + peerId, true);
    }

    public void ReceivedEventDataWithTypeFromPeer(byte[] data, int idType, int peerId, float sentTimeStamp) {
        
        // The integer id type from the connection is read as an SBMultiplayerEventType; values
        // with no matching case fall to default and are ignored.
        SBMultiplayerEventType eventType = (SBMultiplayerEventType)idType;

        switch (eventType) {
            case SBMultiplayerEventType.Miscellaneous: {
                    SBMultiplayerMiscellaneousEvent miscEvent = new SBMultiplayerMiscellaneousEvent(data);
                    // Miscellaneous events are only logged on screen and change no game state.
                    SFDebug.LogOnScreen("** Received event from: " + peerId + "w/ Type: " + miscEvent.Type + " MiscType: " + miscEvent.MiscType + " Values are " + miscEvent.WhoId + ", " + miscEvent.HowId + ", " + miscEvent.WhatId + ")");
            } break;
            case SBMultiplayerEventType.PaddleState: {
                    SBMultiplayerEventPaddleState paddleState = new SBMultiplayerEventPaddleState(data);

                    // Paddle and multi-ball updates are dropped while there is no gameplay
                    // context.
                    if (GameplayContext != null) {
                        GameplayContext.ReceivedMultiplayerPaddleStateForPeerId(paddleState, peerId);
                    }
            } break;
            case SBMultiplayerEventType.MultiBallState: {
                    SBMultiplayerEventMultiBallState ballState = new SBMultiplayerEventMultiBallState(data);

                if (GameplayContext != null) {
                    GameplayContext.GameAreaController.RecievedMultiplayerMultiBallState(ballState, peerId);
                }
                    
            } break;
            case SBMultiplayerEventType.GameAreaState: {
                    SBMultiplayerEventGameAreaState gameAreaState = new SBMultiplayerEventGameAreaState(data);
                    // make sure the level number is correct
                    if (GameplayContext != null && gameAreaState.LevelNumber == GameplayContext.LevelIndex) {
                        GameplayContext.GameAreaController.ReceivedMultiplayerGameAreaState(gameAreaState);
                    }
            } break;
            case SBMultiplayerEventType.WillBeginNextLevel: {
                // The payload is only parsed when a context exists to act on it.
                if (GameplayContext != null) {
                    SBMultiplayerEventWillBeginNewLevel willBeginLevelEvent = new SBMultiplayerEventWillBeginNewLevel(data);

                    int peersLevel = willBeginLevelEvent.LevelNumber;
                    if (peersLevel > GameplayContext.LevelIndex) {
                        // I'm still on the previous level, i need to emit my 'level is over logic'
                        GameplayContext.ReceivedLevelWasCompletedEvent();
                    } else {

                        // we're on the same level and it's possible that my opponent has finished first
                        // turn their 'synced timeout level value' into my 'local level over timeout'
                        float levelDelaySecondsOverSyncedConnection = willBeginLevelEvent.NextLevelStartTime - multiplayerConnection.SyncedTimeValue();

                        // Example: if the peer's start time is synced 105 and the synced time is
                        // now 102, that gives 3 seconds. A local delay of 1.5 is then raised to 3,
                        // while a longer local delay is left unchanged.
                        float myLocalDelayToNextLevelLocal = GameplayContext.GameAreaController.DelayToLevelStart();

                        // my level is still ending and my esitmated time until this level is over with the most recent 'and a long delay from the other player, 
                        // i need to delay my next level until this level is over
                        if (myLocalDelayToNextLevelLocal < levelDelaySecondsOverSyncedConnection) {
                            GameplayContext.GameAreaController.SetDelayToLevelStart(levelDelaySecondsOverSyncedConnection);
                            SFDebug.Log("Updated my delay to start level from " + myLocalDelayToNextLevelLocal + " to peer's value of " + levelDelaySecondsOverSyncedConnection);
                        }
                    }
                }
            } break;
           
            default: 
                break;
        }
       


    }
    #endregion

	int ValueForSingleIntEventData(byte[] data) {
		SFMultiplayerEventSingleInt intEvent = new SFMultiplayerEventSingleInt(data);
		return intEvent.Value;
	}
	
	

}

#endregion
