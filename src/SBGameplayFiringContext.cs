using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This class provides an abstract interface to be used by various classes in the game to request gameplay operations
/// without detailed knowledge of how they are to be implemented.  For example, SBInteractionController can ask to fire
/// a rapid-fire weapon for paddle #42 without knowing how to determine that game logic must be used to fire a SBWeaponType.SphereShot shot
/// for peer #42, or even knowing what it actually means to fire a SBWeaponType.SphereShot shot.
/// </summary>
public class SBGameplayFiringContext {
    private SBPlayerInfoController					playerInfoController;					/// player's (non-synchronized) playerInfoController
    private Dictionary<int,SBPlayerInfoController>	peerPlayerInfoControllers;				/// synchronized playerInfoControllers, keys are peerIds
    private SBGameAreaController					gameAreaController;						/// The instance of this gamemode which will be controlled

	private bool velocitySpheresHaveBeenEnabled = false;                        // flag that allows us to see whether velocity spheres are active - and thus need to be disabled for this client at the end of an interaction
    
    /* INTERFACE OPERATIONS */
    
    // constructs an SBGameplayFiringContext
    // the playerInfoController is the non-synchronized playerInfoController
    // peerPlayerInfoController is keyed off of peerId and allows us to get the info model for any of the remote players
    // gameAreaController is a reference to SBGameAreaController, which encapsulates all game play elements for this flavor of game
    public SBGameplayFiringContext(SBPlayerInfoController playerInfoControllerIn, Dictionary<int,SBPlayerInfoController> peerPlayerInfoControllersIn, SBGameAreaController gameAreaControllerIn) {
        playerInfoController 		= playerInfoControllerIn;
        peerPlayerInfoControllers 	= peerPlayerInfoControllersIn;
        gameAreaController 			= gameAreaControllerIn;
    }

    /* PRIVATE OPERATIONS / COMPUTED PROPERTIES */

    // returns the SBGameAreaWeaponFireController for this context
    private SBGameAreaWeaponFireController weaponFiringController { get { return gameAreaController.WeaponFireController; } }
    
    /* 
     * Issues requests and firing logic for weapons during active gameplay.  This class is the final step before
     * interaction with the SBGameAreaWeaponFireController. 
     */

    // fires a rapid fire weapon for a specific peer/remote paddle
    public bool FireRapidFireWeaponForPeerId(int peerId) {
        if (!gameAreaController.PaddlesAreLive()) { return false; }                                 // paddles are not live
        if (!gameAreaController.PlayerWeaponFireIsEnabled()) { return false; }                      // player-fired weapons are disabled right now

        SBPlayerInfoController 	peerInfoController 	= PlayerInfoForPeerId(peerId);              // info model for peer
        SBPaddleController 		peerPaddleController 	= gameAreaController.PaddleControllerForPeerId(peerId);
        SFDebug.Assert(peerInfoController != null && peerPaddleController != null, "peerInfoController (or paddleController) not found for peerId " + peerId);

        if (peerInfoController.CanFireRapidFire()) {
            if (peerInfoController.PlayerModel.ActiveRapidFireWeapon == SBWeaponType.Cannon) { FireCannonShotForPlayer(peerInfoController, peerPaddleController, peerId); }
            else if (peerInfoController.PlayerModel.ActiveRapidFireWeapon == SBWeaponType.VelocitySphere) { 
				if (!peerInfoController.RapidFireWeaponIsRecovering()) { BeganVelocitySphereInteraction(peerInfoController); } // we only *begin* a velocity sphere interaction if the weapon is not currently recovering
				// -else- we do not have to end it since - by definition - if the weapon is recovering - the interaction has already ended
			}
			else if (peerInfoController.PlayerModel.ActiveRapidFireWeapon == SBWeaponType.SphereShot) { FireSphereShotForPlayer(peerInfoController, peerPaddleController, peerId); }
            else { Debug.Log("Unknown rapid fire weapon type: " + peerInfoController.PlayerModel.ActiveRapidFireWeapon); }
            peerInfoController.DidFireRapidFire();
            
            // notify tutorial controller that the player fired a cannon shot
            if (gameAreaController.TutorialController != null && peerPaddleController.IsPlayerPaddle)  {
                gameAreaController.TutorialController.PlayerDidFireCannonShot();
            }
            
            return true;
        }
		else {																	// rapid fire weapon is not ready to be fired
			// if this is a velocity sphere interaction, end it since it has now recovered
			if (peerInfoController.PlayerModel.ActiveRapidFireWeapon == SBWeaponType.VelocitySphere && peerInfoController.RapidFireWeaponIsRecovering()) { EndedVelocitySphereIfActive(); }
		}
        return false;                                                           // if we get here, the player cannot fire a rapid fire shot right now
    }

    // charges a charable weapon for a specific peer/remote paddle
    public bool ChargeCharableWeaponForPeerId(int peerId) {                                         // returns true if a new charableWeaponShot was created, flase otherwise (generally this means a charableWeaponShot was already charging)
        if (!gameAreaController.PaddlesAreLive()) { return false; }                                 // paddles are not live
        if (!gameAreaController.PlayerWeaponFireIsEnabled()) { return false; }                      // player-fired weapons are disabled right now

        SBPlayerInfoController 	peerInfoController 		= PlayerInfoForPeerId(peerId);          // info model for peer
        SBPaddleController 		peerPaddleController 	= gameAreaController.PaddleControllerForPeerId(peerId);
		if (SFDebug.AllowMemoryIntensiveHelperLogic) {                                              // these are very memory intensive and are ONLY to be used when we are debugging
			SFDebug.Assert(peerInfoController != null && peerPaddleController != null, "peerInfoController (or paddleController) not found for peerId " + peerId);
		}

		if (!peerInfoController.ChargedWeaponIsRecovering()) {													// charged weapon is NOT currently recovering

            if (peerInfoController.PlayerModel.ActiveChargedWeapon == SBWeaponType.Missile) {												  // missile

                // if there is no missile charging already for this player, create a new one
                if (!gameAreaController.WeaponFireController.IsChargingAnyChargableWeaponForPlayer(peerId)) { 
                    
                    // NOTE: returned new missile has already been added for charging
                    SBMissileShotController newMissile = BeginNewMissileForPeerId(peerId, peerInfoController, peerPaddleController);
                    gameAreaController.FieldWaveController.ReflectionsEffectController.PaddleWillBeginChargingWeapon(peerPaddleController, newMissile);

                    // notify tutorial controller that the player began charging a missile
                    if (gameAreaController.TutorialController != null && peerPaddleController.IsPlayerPaddle) {
                        gameAreaController.TutorialController.PlayerDidBeginChargingMissile();
                    }
                }

                // there -is- already a missile charging for the player, so increase the charge on it
                else {

                    peerInfoController.IncreaseChargedWeaponCharge();                       	// add charge to info controller

                    // if this causes the missile to be fully charged, notify the tutorial controller
                    float percentCharged = peerInfoController.ChargedWeaponChargePercentage();
                    if (gameAreaController.TutorialController != null && percentCharged >= 1.0f && peerPaddleController.IsPlayerPaddle) {
                        gameAreaController.TutorialController.PlayerMissileFullyCharged();
                    }

                    // update the game area
                    gameAreaController.WeaponFireController.SetChargableWeaponShotsForPlayerTo(peerId, percentCharged);

                }
            }
            else if (peerInfoController.PlayerModel.ActiveChargedWeapon == SBWeaponType.DetonationSphere) {     // det shot

                // if there is no det shot charging already for this player, create a new one
                if (!gameAreaController.WeaponFireController.IsChargingAnyChargableWeaponForPlayer(peerId)) {
                    
                    // NOTE: these are also added for charging
                    BeginNewDetonationShotForPeerId(peerId, peerInfoController, peerPaddleController);

                }

                // there -is- already a det shot charging for the player, so increase the charge on it
                else {

                    // add charge to info controller
                    peerInfoController.IncreaseChargedWeaponCharge();

                    // update the game area
                    float percentCharged = peerInfoController.ChargedWeaponChargePercentage();
                    gameAreaController.WeaponFireController.SetChargableWeaponShotsForPlayerTo(peerId, percentCharged);

                }
            }
			else if (peerInfoController.PlayerModel.ActiveChargedWeapon == SBWeaponType.LineCharge) {			// line charge

				// if there is no line charge charging already for this player, create a new one
				if (!gameAreaController.WeaponFireController.IsChargingAnyChargableWeaponForPlayer(peerId)) {
					
					// NOTE: these are also added for charging
					BeginNewLineChargeShotForPeerId(peerId, peerInfoController, peerPaddleController);
					
				}
				
				// there -is- already a line charge charging for the player, so increase the charge on it
				else {
					
					// add charge to info controller
					peerInfoController.IncreaseChargedWeaponCharge();
					
					// update the game area
					float percentCharged = peerInfoController.ChargedWeaponChargePercentage();
					gameAreaController.WeaponFireController.SetChargableWeaponShotsForPlayerTo(peerId, percentCharged);
					
				}
			}
            else {
                Debug.LogWarning("Unknown weapon type: " + peerInfoController.PlayerModel.ActiveChargedWeapon);
            }

            return true;
        }
        return false;
    }

    // launches a charableWeapon for a specific peer/remote paddle
    public void LaunchChargableWeaponForPeerId(int peerId) {

        SBPlayerInfoController peerInfoController = (peerId == 1) ? playerInfoController : peerPlayerInfoControllers[peerId];
        SBPaddleController peerPaddleController = gameAreaController.PaddleControllerForPeerId(peerId);
        SFDebug.Assert(peerInfoController != null && peerPaddleController != null, "peerInfoController (or paddleController) not found for peerId " + peerId);
        SBGameAreaWeaponFireController weaponFiringController = gameAreaController.WeaponFireController;

        if (peerInfoController.PlayerModel.ActiveChargedWeapon == SBWeaponType.Missile) {

            // handle case where there is no missile charging - this should not happen since ChargableWeaponIsReadyToBeLaunched would need to return true
            if (!weaponFiringController.IsChargingAnyChargableWeaponForPlayer(peerId)) {
                SFDebug.LogWarning("No missile found for id " + peerId + ", creating one!",null);
                BeginNewMissileForPeerId(peerId, peerInfoController, peerPaddleController);
            }

            if (gameAreaController.PaddlesAreLive()) {
                peerPaddleController.AddForce(-gameAreaController.PlayerPaddleController.transform.forward * 100);
            }
            gameAreaController.FieldWaveController.AddImpressionForMissileLaunch(weaponFiringController.ChargingMissileForPlayer(peerId));

            weaponFiringController.LaunchChargedMissilesForPlayer(peerId);        							// add force on launch
            peerInfoController.DidLaunchChargedWeapon();
            
            // notify tutorial controller if we can
            if (gameAreaController.TutorialController != null && peerPaddleController.IsPlayerPaddle)  {
                gameAreaController.TutorialController.PlayerDidLaunchMissile();
            }

        }
        else if (peerInfoController.PlayerModel.ActiveChargedWeapon == SBWeaponType.DetonationSphere) {

            // handle case where there is no det shot charging - this should not happen since ChargableWeaponIsReadyToBeLaunched would need to return true
            if (!weaponFiringController.IsChargingAnyChargableWeaponForPlayer(peerId)) {
                Debug.LogWarning("No det shot found for id " + peerId + ", creating one!");
                return;
            }

            if (gameAreaController.PaddlesAreLive()) {
                Debug.LogWarning("Add detonation force against paddle? But perhaps in detonation physics logic?");
                peerPaddleController.AddForce(-gameAreaController.PlayerPaddleController.transform.forward * 100);
            }
            
            weaponFiringController.LaunchChargedShotsOfTypeForPlayer(SBGameplayObjectType.DetonationShotFire, peerId);
            peerInfoController.DidLaunchChargedWeapon();

        }
		else if (peerInfoController.PlayerModel.ActiveChargedWeapon == SBWeaponType.LineCharge) {
			
			// handle case where there is no line charge charging - this should not happen since ChargableWeaponIsReadyToBeLaunched would need to return true
			if (!weaponFiringController.IsChargingAnyChargableWeaponForPlayer(peerId)) {
				Debug.LogWarning("No det shot found for id " + peerId + ", creating one!");
				return;
			}

			if (gameAreaController.PaddlesAreLive()) {
				Debug.LogWarning("Need to add force along line vec...");
			}
			
			weaponFiringController.LaunchChargedShotsOfTypeForPlayer(SBGameplayObjectType.LineShotFire, peerId);
			peerInfoController.DidLaunchChargedWeapon();
			
		}
        else {
            Debug.LogWarning("Unknown weapon type: " + peerInfoController.PlayerModel.ActiveChargedWeapon);
        }
    }
    
    // ceases charging the charger at peerId
    public bool CeaseChargingChargableWeaponForPeerId(int peerId, bool preventLaunching) {
        SBGameAreaWeaponFireController weaponFiringController = gameAreaController.WeaponFireController;
        
        if (!weaponFiringController.IsChargingAnyChargableWeaponForPlayer(peerId)) { return false; }
        
        SBPlayerInfoController peerInfoController = this.PlayerInfoForPeerId(peerId);
        SBPaddleController    peerPaddleController = gameAreaController.PaddleControllerForPeerId(peerId);
        
        SFDebug.Assert(peerInfoController != null && peerPaddleController != null, "peerInfoController (or paddleController) not found for peerId " + peerId);

        if (weaponFiringController.IsChargingAnyChargableWeaponForPlayer(peerId)) {  // we are charging the weapon for this peerId
            if (peerInfoController.ChargedWeaponCanBeLaunched() && !preventLaunching) {                 // it's charged, so we want to launch it (unless we're preventing this, in which case we let it launch below)
                LaunchChargableWeaponForPeerId(peerId);
                return true;
            }
            else {                                                                   // it's not charged so we want to prevent launching (effectively we want to cancel it before it launches)
                if (!preventLaunching) { LaunchChargableWeaponForPeerId(peerId); return true; } // if we're not cancelling it, launch it
                else { CancelChargableWeaponForPeerId(peerId); return false; }       // if we want to cancel it, then cancel it
            }
        }
        return false;                                                                   // if we get here, no charable weapon was found charging for peerId
    }

    // returns true if a charable weapon is ready to be launched for this player
    public bool ChargableWeaponIsReadyToBeLaunched(int peerId) {
        SBGameAreaWeaponFireController weaponFiringController = gameAreaController.WeaponFireController;
        SBPlayerInfoController peerInfoController = this.PlayerInfoForPeerId(peerId);
        return weaponFiringController.IsChargingAnyChargableWeaponForPlayer(peerId) && peerInfoController.ChargedWeaponCanBeLaunched();
    }
    
    // cancels a charging charable weapon without launching it
    public void CancelChargableWeaponForPeerId(int peerId) {
        SBPlayerInfoController peerInfoController = (peerId == SBDefines.PlayerId) ? playerInfoController : peerPlayerInfoControllers[peerId];
        SBPaddleController peerPaddleController = gameAreaController.PaddleControllerForPeerId(peerId);
        if (peerInfoController == null && peerPaddleController == null) { Debug.LogError("peerInfoController (or paddleController) not found for peerId " + peerId + ", peerInfoController: " + peerInfoController + " paddleController: " + peerPaddleController); return; }

        SBGameAreaWeaponFireController weaponFiringController = gameAreaController.WeaponFireController;
        
        weaponFiringController.CancelChargableWeaponShotsForPlayer(peerId);
        peerInfoController.DidCancelChargedWeapon();
        
        // notify tutorial controller if we can
        if (gameAreaController.TutorialController != null && peerPaddleController.IsPlayerPaddle)  {
            gameAreaController.TutorialController.PlayerDidCancelChargingMissile();
        }
    }
    
    /* Internal helpers */

	// begins a new line charge shot for a peer and saves the information about it to be fired when ready
	private void BeginNewLineChargeShotForPeerId(int peerId, SBPlayerInfoController playerInfoController, SBPaddleController paddleController) {
		SBLineChargeModel model = playerInfoController.CurrentLineChargeModel();

		// handle making more than 1 line charge for this player based on their gameplayset
		foreach (SBBallController ballController in gameAreaController.BallControllers) {
			if (gameAreaController.WeaponFireController.NumberOfChargingShotsForType(SBGameplayObjectType.LineShotFire) < model.NumberOfBallsSupported) {
				gameAreaController.WeaponFireController.CreateLineChargeShotWithModel(model, paddleController, ballController, peerId);
			}
		}
	}

    // begins a new det shot for a peer and saves the information about it to be fired when ready
    private void BeginNewDetonationShotForPeerId(int peerId, SBPlayerInfoController playerInfoController, SBPaddleController paddleController) {
        SBDetonationSphereModel model = playerInfoController.CurrentDetonationShotModel();
        
        // handle making more than 1 det shot for this player based on their gameplayset
        foreach (SBBallController ballController in gameAreaController.BallControllers) {
            if (gameAreaController.WeaponFireController.NumberOfChargingShotsForType(SBGameplayObjectType.DetonationShotFire) < model.NumberOfBallsSupported) {
                SBDetonationShotController newDetonationShot = gameAreaController.WeaponFireController.CreateDetonationShotWithPositionDirectionAndModel(model, ballController, peerId);
                gameAreaController.WeaponFireController.AddChargableWeaponShotForCharging(newDetonationShot);
            }
        }
    }

    // begins a new missile for a peer and saves the information about it to be fired when ready
    private SBMissileShotController BeginNewMissileForPeerId(int peerId, SBPlayerInfoController playerInfoController, SBPaddleController paddleController) {
        // we just pass in zeros and rely on paddle logic to correctly position this
        SBMissileShotController newMissile = gameAreaController.WeaponFireController.CreateMissileWithPositionDirectionAndModel(Vector3.zero, Vector3.zero, playerInfoController.CurrentMissileFireModel(), 0.5f, peerId, false);
        newMissile.OwnerPaddle = paddleController;
        gameAreaController.WeaponFireController.AddChargableWeaponShotForCharging(newMissile);
        return newMissile;
    }
    
    // fires a cannon shot
    private void FireCannonShotForPlayer(SBPlayerInfoController peerInfoController, SBPaddleController peerPaddleController, int peerId) { 
        Vector3 shotPosition = peerPaddleController.GameAreaPosition();
        float shotOffset = 0.25f * ((peerInfoController.CurrentRapidFireLaunchCount()%2==0)?1:-1);        // display cannon alternates shooting off sides of paddle
        shotPosition.x += shotOffset * SFMath.RandomFromValueWithDeviation(1.0f,0.2f);                        						// randomize x a bit
        shotPosition.z += 0.5f;                                                      // fire slightly in front of paddle
        Vector3 shotDirection = peerPaddleController.GameAreaDirection();

        gameAreaController.WeaponFireController.CreateCannonFireWithPositionDirectionAndModel(shotPosition, shotDirection, peerInfoController.CurrentCannonFireModel(), 0.5f, peerId);
    }
    
    // fires sphere shots
    private void FireSphereShotForPlayer(SBPlayerInfoController peerInfoController, SBPaddleController peerPaddleController, int peerId) {
        List<SBBallController> ballControllers = gameAreaController.BallControllers;
        if (ballControllers.Count == 0) { Debug.LogWarning("Can't, no sphere found to launch from"); }
        
        foreach (SBBallController ballController in ballControllers) {
            Vector3 spherePosition = ballController.GameAreaPosition();                    // shot starts at current sphere position

            // launch from back direction of sphere
            Vector3 shotDirection = ballController.RigidbodyLocalVelocity();           // positive is right from 0,0, negative is left from 0,0
            Vector3 center = SFMath.VectorFromPointToPoint(spherePosition, Vector3.zero);
            Vector3 shotDirectionRightRight = Quaternion.Euler(0,  90, 0) * shotDirection;
            Vector3 shotDirectionLeft = Quaternion.Euler(0, 270, 0) * shotDirection;
            Vector3 useDirection = (Vector3.Angle(shotDirectionRightRight, center) < Vector3.Angle(shotDirectionLeft, center)) ? shotDirectionRightRight : shotDirectionLeft;
      
            gameAreaController.WeaponFireController.CreateCannonFireWithPositionDirectionAndModel(spherePosition, useDirection, peerInfoController.CurrentSphereShotModel(), 0.1f, peerId);
        }
    }


	public void BeganVelocitySphereInteraction(SBPlayerInfoController peerInfoController) {

		List<SBBallController> ballControllers = gameAreaController.BallControllers;
		SBVelocitySphereModel model = peerInfoController.CurrentVelocitySphereModel();
		
		foreach (SBBallController ballController in ballControllers) {
			if (!ballController.ContainsBonusType(SBBonusType.VelocitySphereWeapon)) {
				ballController.SetVelocitySphereAttributes(model);
				ballController.AddBonusType(SBBonusType.VelocitySphereWeapon);
				velocitySpheresHaveBeenEnabled = true;
			}
		}
		
	}


	public void EndedVelocitySphereIfActive() {
		if (velocitySpheresHaveBeenEnabled) {
			
			// disable velocity sphere effects
			List<SBBallController> ballControllers = gameAreaController.BallControllers;
			foreach (SBBallController ballController in ballControllers) {
				if (ballController.ContainsBonusType(SBBonusType.VelocitySphereWeapon)) {
					ballController.RemoveBonusType(SBBonusType.VelocitySphereWeapon);
				}
			}
			
			velocitySpheresHaveBeenEnabled = false;
		}
	}


    // returns the player info controller for a peerId
    private SBPlayerInfoController PlayerInfoForPeerId(int peerId) {
        if (peerId == 1) {                                                                              // it's the player
            return playerInfoController;
        }
        else if (peerPlayerInfoControllers.ContainsKey(peerId)) {                                       // it's a remote peer
            return peerPlayerInfoControllers[peerId];
        }
        else {                                                                                          // this should never happen
            Debug.LogError("Unknown peerId, using player info controller, peerId: " + peerId);
            return playerInfoController;
        }
    }
    
}
