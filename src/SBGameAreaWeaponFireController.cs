using UnityEngine;
using System.Collections.Generic; 

/// <summary>
/// sb game area cannon fire controller. Keeps track of weapon fire for the game area, and determines actions to take 
/// based upon those weapon fires.
/// </summary>
public class SBGameAreaWeaponFireController {	
	private SBGameAreaController gameAreaController; 
	
	// array of shots:
	public List<SBCannonShotController> CannonShots { get; set; }
	public List<SBMissileShotController> MissileShots { get; set; }
	private List<SBChargableWeaponShotController> ChargingWeaponShots { get; set; }

	/// <summary>
	/// initializes a new instance of the <see cref="SBGameAreaWeaponFireController"/> class.
	/// </summary>
	public SBGameAreaWeaponFireController(SBGameAreaController gameAreaControllerIn)
	{
		this.CannonShots = new List<SBCannonShotController>();
		this.MissileShots = new List<SBMissileShotController>(); 
		this.ChargingWeaponShots = new List<SBChargableWeaponShotController>(); 
		
		this.gameAreaController = gameAreaControllerIn;
	}

	/// <summary>
	/// update cannon fire, this makes sure that our cannon fires (missile, cannon) all update!
	/// </summary>
	public void Update()
	{
		List<SBChargableWeaponShotController> canceledShots = null; //to be moved to the correct array after loop

		for (int i = 0; i < ChargingWeaponShots.Count; ++i) 
		{
			SBChargableWeaponShotController chargingShot = ChargingWeaponShots[i]; 
			
			if (chargingShot.ShouldBeCanceled())
			{
				if(canceledShots==null)
					canceledShots = new List<SBChargableWeaponShotController>(); 

				Debug.Log ("Canceling shot: "+chargingShot); 
				chargingShot.CancelLaunch(); 
				canceledShots.Add(chargingShot); 
			}
		}

		if(canceledShots!=null)
		{
			foreach(SBChargableWeaponShotController shot in canceledShots)
			{
				ChargingWeaponShots.Remove(shot); 
			}
		}
	}
	
	public int NumberOfCurrentlyActivePlayerMissileShots()
	{
		int activeMissileRockets = 0; 
		for (int i = 0; i < MissileShots.Count; ++i) 
		{
			SBMissileShotController missileShot = MissileShots[i];
			if(missileShot!=null&&missileShot.HasLaunched()&&missileShot.IsAlive) 
				activeMissileRockets++;
		}
		return activeMissileRockets; 
	}

	/// <summary>
	/// Duplicates a generic weapon fire along the same trajectory, and with the same attributes, 
	/// except that the position and velocity given are changed, so it effectively starts at a different place 
	/// and travels in a slightly different direction. 
	/// </summary>
	/// <param name="weaponShot">The first.</param>
	/// <param name="newPos">The new position.</param>
	/// <param name="newDir">The new direction.</param>
	public void DuplicateWeaponFire(SBWeaponShotController weaponShot, Vector3 newPos, Vector3 newDir)
	{
		if(weaponShot.GetType()==typeof(SBCannonShotController))
		{
			DuplicateCannonFire((SBCannonShotController)weaponShot, newPos, newDir); 
		}
		else if(weaponShot.GetType()==typeof(SBMissileShotController))
		{
			DuplicateMissileFire((SBMissileShotController)weaponShot, newPos, newDir); 
		}
		else
		{
			SFDebug.LogWarning("Can't duplicate, unknown weapon shot, "+weaponShot); 
		}
	}

	/// <summary>
	/// Fades all the weapon fire for the enemy
	/// </summary>
	public void FadeAwayAllEnemyFire()
	{
		foreach(SBChargableWeaponShotController chargeShot in ChargingWeaponShots)
		{
			if(chargeShot!=null&&chargeShot.MultiplayerId==SBDefines.EnemyMultiplayerId)
				chargeShot.DieOut(); 
		}
		foreach(SBMissileShotController missileShot in MissileShots)
		{
			if(missileShot!=null&&missileShot.MultiplayerId==SBDefines.EnemyMultiplayerId)
				missileShot.DieOut (); 
		}
		foreach(SBCannonShotController cannonShot in CannonShots)
		{
			if(cannonShot!=null&&cannonShot.MultiplayerId==SBDefines.EnemyMultiplayerId)
				cannonShot.DieOut (); 
		}	
	}
	/// <summary>
	/// Fades all the weapon fire everywhere
	/// if andClearArrays is true, we also clear all of our arrays.
	/// </summary>
	public void FadeAwayAll(bool andClearArrays)
	{
		foreach(SBChargableWeaponShotController chargeShot in ChargingWeaponShots)
		{
			if(chargeShot!=null)
				chargeShot.DieOut(); 
		}
		foreach(SBMissileShotController missileShot in MissileShots)
		{
			if(missileShot!=null)
				missileShot.DieOut (); 
		}
		foreach(SBCannonShotController cannonShot in CannonShots)
		{
			if(cannonShot!=null)
				cannonShot.DieOut (); 
		}
		
		if(andClearArrays)
		{
			ChargingWeaponShots.Clear(); 
			MissileShots.Clear (); 
			CannonShots.Clear(); 
		}
	}
	
	/// <summary>
	/// Destroys all the weapon fire. Please be sure and do this through SBObjectCache only!
	/// </summary>
	public void DestroyAllWeaponFire()
	{	
		/** Note, we call destroyImmediately here, for a few reasons: 
		 *1) it's necessary, because we call it on game end. Deactivating these now will prevent surprise collisions later, 
		 *   like when we are about to change levels into a karma/elemental round! 
		 *2) It is important to make sure we clear these out for the scene before changing scenes. 
		 */		
		 foreach(SBChargableWeaponShotController chargeShot in ChargingWeaponShots.ToArray())
		 {
			 if(chargeShot != null)
				 chargeShot.DestroyImmediately();  
		 }
		 foreach(SBMissileShotController missileShot in MissileShots.ToArray())
		 {
			 if(missileShot!=null)
				 missileShot.DestroyImmediately();  
		 }
		 foreach(SBCannonShotController cannonShot in CannonShots.ToArray())
		 {
			 if(cannonShot!=null)
				 cannonShot.DestroyImmediately();   
		 }
		 
		 this.ChargingWeaponShots.Clear(); 
		 this.MissileShots.Clear (); 
		 this.CannonShots.Clear(); 
	}
	

	/*-------------------------------------------------------------------------------
	 * 
	 *    CharginGWeaponShots/ChargingShot Methods Section 
	 * 
	 *-------------------------------------------------------------------------------*/
	
	#region CHARGABLE_WEAPON SECTION
	/// <summary>
	/// creates cannon fire with the given position, direction, and cannon fire model properies. Needs an arming 
	/// distance, and needs to know the player Id for it. Returns the controller that has been created
	/// </summary>
	/// <returns>The new cannon fire controller.</returns>
	/// <param name="pos">Position.</param>
	/// <param name="dir">Direction.</param>
	/// <param name="cannonFireModel">Cannon fire model.</param>
	/// <param name="armingDistance">Arming distance.</param>
	/// <param name="playerId">Player identifier.</param>
	public SBCannonShotController CreateCannonFireWithPositionDirectionAndModel(Vector3 pos, Vector3 dir, SBCannonFireModel cannonFireModel, 
		float armingDistance, int playerId)
	{
		SBCannonShotController cannonFire = SBObjectCache.SharedInstance.NewCannonShotControllerForModel(cannonFireModel); 
		cannonFire.GameplayContext = this.gameAreaController.GameplayContext; 
		cannonFire.MultiplayerId = playerId; 
		
		cannonFire.transform.parent = this.gameAreaController.gameObjectsParent.transform; 
		
		cannonFire.transform.localPosition = pos;
		cannonFire.transform.localRotation = Quaternion.identity;
		
		// Need to set armingDistance before launching pretty much
		cannonFire.ArmingDistance = armingDistance;
		
		cannonFire.LaunchWithSpeedAndDirection (cannonFireModel.Speed, dir);
		
		this.CannonShots.Add(cannonFire); 
		
		return cannonFire; 
	}

	/// <summary>
	/// duplicates the cannon fire.
	/// </summary>
	/// <param name="cannonShot">Cannon shot.</param>
	/// <param name="newPos">New position.</param>
	/// <param name="newDir">New direction.</param>
	private void DuplicateCannonFire(SBCannonShotController cannonShot, Vector3 newPos, Vector3 newDir)
	{
		if(this.CannonShots.Count>200)
		{
			SFDebug.LogWarning("Too many cannon shots, won't duplicate!!"); 
			return; 
		}
		
		SBCannonShotController duplicate = CreateCannonFireWithPositionDirectionAndModel(newPos, newDir, 
			cannonShot.CannonShotModel, 0.75f, cannonShot.MultiplayerId); 
		
		float cannonMaxLiveTime = cannonShot.MaxLiveTime - cannonShot.TimeSinceLaunch(); 
		duplicate.MaxLiveTime = cannonMaxLiveTime; 
	}

	/// <summary>
	/// notification that a board cannon wil be destroyed, remove it 
	/// </summary>
	/// <param name="cannonFireShot">cannon fire shot</param>
	public void CannonShotWillBeDestroyed(SBCannonShotController cannonFireShot)
	{
		this.CannonShots.Remove(cannonFireShot); 
	}



	
	/// <summary>
	/// adds the missile shot for charging.
	/// </summary>
	/// <param name="missileShot">Missile shot.</param>
	public void AddChargableWeaponShotForCharging(SBChargableWeaponShotController missileShot)
	{
		this.ChargingWeaponShots.Add (missileShot); 
	}
	
	/// <summary>
	/// Is charging the player for any missile
	/// </summary>
	/// <returns><c>true</c>, if charging any chargable weapon for player was ised, <c>false</c> otherwise.</returns>
	/// <param name="playerId">Player identifier.</param>
	public bool IsChargingAnyChargableWeaponForPlayer(int playerId)
	{
		for (int i = 0; i < this.ChargingWeaponShots.Count; i++) 
		{
			if(this.ChargingWeaponShots[i].MultiplayerId==playerId)
				return true; 
		}
		return false; 
	}
	/// <summary>
	/// sets the chargable weapon shots for player to.
	/// </summary>
	/// <param name="playerId">Player identifier.</param>
	/// <param name="percentage">Percentage.</param>
	public void SetChargableWeaponShotsForPlayerTo(int playerId, float percentage)
	{
		for (int i = 0; i < this.ChargingWeaponShots.Count; i++) 
		{
			if(this.ChargingWeaponShots[i].MultiplayerId==playerId)
				this.ChargingWeaponShots[i].SetChargeDurationPercentage(percentage);
		}
	}
	
	/// <summary>
	/// launches the charged shots of the given type for the player, and removes them from the charging shots.
	/// </summary>
	/// <param name="gameplayObjType">Gameplay object type.</param>
	/// <param name="playerId">Player identifier.</param>
	public void LaunchChargedShotsOfTypeForPlayer(SBGameplayObjectType gameplayObjType, int playerId)
	{
		List<SBChargableWeaponShotController> launchedShots = new List<SBChargableWeaponShotController>(); 
		foreach(SBChargableWeaponShotController chargeShot in this.ChargingWeaponShots)
		{
			if(chargeShot.GameplayObjectType==gameplayObjType&&chargeShot.MultiplayerId==playerId)
			{
				chargeShot.BeginLaunch(); 
				launchedShots.Add(chargeShot); 
			}
		}
		foreach(SBChargableWeaponShotController chargeShot in launchedShots)
		{
			this.ChargingWeaponShots.Remove(chargeShot); 
		}	
	}
	
	/// <summary>
	/// Cancels the chargable weapon shots for player. Removes them from arrays, and has them out away
	/// </summary>
	/// <param name="playerId">Player identifier.</param>
	public void CancelChargableWeaponShotsForPlayer(int playerId)
	{
		List<SBChargableWeaponShotController> canceledShots = new List<SBChargableWeaponShotController>(); 
		foreach(SBChargableWeaponShotController chargeShot in this.ChargingWeaponShots)
		{
			if(chargeShot.MultiplayerId==playerId)
			{
				chargeShot.CancelLaunch(); 
				canceledShots.Add(chargeShot); 
			}
		}
		foreach(SBChargableWeaponShotController chargeShot in canceledShots)
		{
			this.ChargingWeaponShots.Remove(chargeShot); 
		}	
	}
	
	/// <summary>
	/// notification that a chargable shot with be destroyed, remove it 
	/// </summary>
	/// <param name="chargableShot">Chargable shot.</param>
	public void ChargableShotWillBeDestroyed(SBChargableWeaponShotController chargableShot)
	{
			// Dealing with both subclasses here unfortunately. 
		if(chargableShot.GameplayObjectType == SBGameplayObjectType.MissileFire)
		{
			if(chargableShot.GetType ()==typeof(SBMissileShotController))
			{
				this.MissileShots.Remove ((SBMissileShotController)chargableShot); 
			}
			else
			{
				Debug.LogWarning ("eh? is a "+chargableShot); 
			}
		}
		this.ChargingWeaponShots.Remove(chargableShot); 
	}

	
	/// <summary>
	/// number of charging shots for type.
	/// </summary>
	/// <returns>The charging shots for type.</returns>
	/// <param name="gameplayObjType">Gameplay object type.</param>
	public int NumberOfChargingShotsForType(SBGameplayObjectType gameplayObjType)
	{
		int numShots = 0; 
		foreach(SBChargableWeaponShotController chargeShot in this.ChargingWeaponShots)
		{
			if(chargeShot.GameplayObjectType==gameplayObjType)
			{
				numShots++; 
			}
		}
		return numShots; 
	}
	

	
	/// <summary>
	/// creates the line charge shot with model.
	/// </summary>
	/// <param name="lineChargeModel">Line charge model.</param>
	/// <param name="detShotBall">Det shot ball.</param>
	public void CreateLineChargeShotWithModel(SBLineChargeModel lineChargeModel, SBPaddleController paddleController, SBBallController detShotBall, int playerId)
	{
		if(lineChargeModel==null)
		{
			SFDebug.LogError("lineChargeModel required!"); 
			return; 
		}
		
		for (int i = 0; i < 2; i++) { // we need 2 line charge shots, one of which will 'follow' the charging ball while the other won't 
		
			SBLineChargeShotController lineChargeShot = SBObjectCache.SharedInstance.NewLineChargeShotController();
			lineChargeShot.GameplayContext = this.gameAreaController.GameplayContext; 
			lineChargeShot.LineChargeModel = lineChargeModel; 
			lineChargeShot.BallController = detShotBall; 
			lineChargeShot.PaddleController = paddleController; 
			lineChargeShot.MultiplayerId = playerId; 
			
			lineChargeShot.transform.parent = this.gameAreaController.gameObjectsParent.transform; 
			
			lineChargeShot.transform.localPosition = detShotBall.GameAreaPosition();
			lineChargeShot.transform.localRotation = Quaternion.identity;
			
			if (i == 1) { //second shot follows the det shot 
				lineChargeShot.SetupToFollowBall ();
			}

			this.AddChargableWeaponShotForCharging(lineChargeShot); 
		}
	}

	/// <summary>
	/// creates the line charge quick shot with model.
	/// </summary>
	/// <returns>The line charge quick shot controller.</returns>
	/// <param name="lineChargeModel">Line charge model.</param>
	/// <param name="gameAreaStartPos">Game area start position.</param>
	/// <param name="gameAreaEndPos">Game area end position.</param>
	public SBLineChargeShotController CreateLineChargeQuickShotWithModel(SBLineChargeModel lineChargeModel,
		Vector3 gameAreaStartPos, Vector3 gameAreaEndPos, int playerId)
	{		
		SBLineChargeShotController lineChargeShot = SBObjectCache.SharedInstance.NewLineChargeShotController();
		lineChargeShot.GameplayContext = this.gameAreaController.GameplayContext; 
		lineChargeShot.LineChargeModel = lineChargeModel; 
		
		lineChargeShot.RightDotEmitter.gameObject.SetActive(false); 
		lineChargeShot.LeftDotEmitter.gameObject.SetActive(false); 

		lineChargeShot.MultiplayerId = playerId; 

		if(playerId==SBDefines.EnemyMultiplayerId)
		{
			lineChargeShot.SetupForEnemy(gameAreaStartPos, gameAreaEndPos); 
		}
		
		lineChargeShot.SetupVisuals(); 	
		
		return lineChargeShot; 
	}
	
	/// <summary>
	/// creates the det shot with position direction and model.
	/// </summary>
	/// <returns>The det shot with position direction and model.</returns>
	/// <param name="detonationModel">Detonation model.</param>
	/// <param name="detShotBall">Det shot ball.</param>
	public SBDetonationShotController CreateDetonationShotWithPositionDirectionAndModel(SBDetonationSphereModel detonationModel, SBBallController detShotBall, int playerId)
	{
		if(detonationModel==null)
		{
			SFDebug.LogError("missileModel required!"); 
			return null; 
		}
		
		SBDetonationShotController detShot = SBObjectCache.SharedInstance.NewDetonationShotController();
		detShot.GameplayContext = this.gameAreaController.GameplayContext;	
		
		detShot.DetonationShotModel = detonationModel; 
		detShot.BallController = detShotBall; //Should set the initial charging pos. also. 
		detShot.MultiplayerId = playerId; 
		
		detShot.transform.parent = this.gameAreaController.gameObjectsParent.transform; 
		
		detShot.transform.localPosition = detShotBall.GameAreaPosition();
		detShot.transform.localRotation = Quaternion.identity;
		
		// we don't actually launch it though, it starts on the ball. 
		
		return detShot; 
	}
	
	#endregion

	#region MISSILE SECTION


	/// <summary>
	/// creates the missile with the given position, direction, and missile fire model properties. Needs an arming 
	/// distance, and needs to know the player Id for it. Returns the missile controller that has been created
	/// </summary>
	/// <returns>The missile with position direction and model.</returns>
	/// <param name="pos">Position.</param>
	/// <param name="dir">Dir.</param>
	/// <param name="missileModel">Missile model.</param>
	/// <param name="armingDistance">Arming distance.</param>
	/// <param name="playerId">Player identifier.</param>
	/// <param name="andLaunch">If set to <c>true</c> and launch.</param>
	public SBMissileShotController CreateMissileWithPositionDirectionAndModel(Vector3 pos, Vector3 dir, SBMissileFireModel missileModel, 
		float armingDistance, int playerId, bool andLaunch)
	{
		if(missileModel==null)
		{
			SFDebug.LogError("missileModel required!"); 
			return null; 
		}
		
		SBMissileShotController missileShot = SBObjectCache.SharedInstance.NewMissileControllerForModel(missileModel);
		missileShot.GameplayContext = this.gameAreaController.GameplayContext;

		missileShot.MissileShotModel = missileModel; 

		missileShot.MultiplayerId = playerId; 
		
		missileShot.LaunchDirection = dir; 
		
		missileShot.transform.parent = this.gameAreaController.gameObjectsParent.transform; 
		
		missileShot.transform.localPosition = pos;
		missileShot.transform.localRotation = Quaternion.identity;
		
		// Need to set armingDistance before launching 
		missileShot.ArmingDistance = armingDistance;
		
		if(andLaunch)
		{
			missileShot.PrepToSkipChargePhase(); 

			// if launching we add it to the MissileFires array 		
			LaunchMissile(missileShot); 
		}
		
		return missileShot; 
	}

	/// <summary>
	/// duplicates the missile fire
	/// </summary>
	/// <param name="missileShot">Missile shot.</param>
	/// <param name="newPos">New position.</param>
	/// <param name="newDir">New direction.</param>
	private void DuplicateMissileFire(SBMissileShotController missileShot, Vector3 newPos, Vector3 newDir)
	{
		if(this.MissileShots.Count>100)
		{
			SFDebug.LogWarning("Too many missile shots, won't duplicate!!"); 
			return; 
		}
		
		SBMissileShotController duplicate = CreateMissileWithPositionDirectionAndModel(newPos, newDir, 
			missileShot.MissileShotModel, 0.5f, missileShot.MultiplayerId, true); 
		
		duplicate.MaxLiveTime = missileShot.MaxLiveTime - missileShot.TimeSinceLaunch (); 
	}	

	/// <summary>
	/// finds the charging missile for a player
	/// </summary>
	/// <returns>The charging missile for player.</returns>
	/// <param name="playerId">Player identifier.</param>
	public SBMissileShotController ChargingMissileForPlayer(int playerId)
	{
		for (int i = 0; i < this.ChargingWeaponShots.Count; i++) {
			SBChargableWeaponShotController chargeableShot = ChargingWeaponShots[i]; 
			
			if (chargeableShot.GameplayObjectType == SBGameplayObjectType.MissileFire&&chargeableShot.MultiplayerId==playerId) {
				if(chargeableShot.GetType()==typeof(SBMissileShotController))
				{
					return (SBMissileShotController)chargeableShot; 
				}
				else
				{
					Debug.LogWarning ("ChargingMissileForPlayer found a MissileFire gameplay object that isn't an SBMissileShotController, it's a: "+chargeableShot); 
				}
			}
		}
		return null; 
	}	

	/// <summary>
	/// Launchs the charged missiles for player. Bit of dissonance here between the MissileShot and the Chargeable shot, but
	/// the former is a subclass of the later anyway :) 
	/// </summary>
	/// <param name="playerId">Player identifier.</param>
	public void LaunchChargedMissilesForPlayer(int playerId)
	{
		List<SBMissileShotController> launchedMissiles = new List<SBMissileShotController> (); 

		for (int i = 0; i < this.ChargingWeaponShots.Count; i++) {
			SBChargableWeaponShotController chargeableShot = ChargingWeaponShots[i]; 
			
			if (chargeableShot.GameplayObjectType == SBGameplayObjectType.MissileFire&&chargeableShot.MultiplayerId==playerId) {

				if(chargeableShot.GetType()==typeof(SBMissileShotController))
				{
					SBMissileShotController missileShot = (SBMissileShotController) chargeableShot; 
					LaunchMissile(missileShot); 
					launchedMissiles.Add(missileShot); 
				}
				else
				{
					Debug.LogWarning ("ChargingMissileForPlayer found a MissileFire gameplay object that isn't an SBMissileShotController, it's a: "+chargeableShot); 
				}
			}
		}

		foreach(SBMissileShotController missileShot in launchedMissiles)
		{
			this.ChargingWeaponShots.Remove(missileShot);  // because it is now in the MissileFires array. 
		}		
	}







	public void LaunchMissile(SBMissileShotController missileShot)
	{
		this.MissileShots.Add(missileShot); 
		
		missileShot.BeginLaunch(); 
	}

	
	#endregion
}
