/*
 * Builds the lines of story text shown when a level starts, from a galaxy location, a level index
 * and an optional challenge model, or returns null when that level has no text.
 * LocationStoryTextForLocationSetup is the single public entry point. Challenge mode is checked
 * first. Otherwise it branches on location type to inline text, to MainIntroStory or to
 * GameCompletionStory. For paired casual and midcore systems,
 * ShouldChooseFirstEncounterTextForLocations reads saved completion state to pick either
 * first-encounter wording or repeat wording. Nothing is cached, and each call builds a new array.
 */
using UnityEngine;
using System.Collections.Generic;

public class SBLevelStoryDataController : MonoBehaviour {

	public SBLevelStoryDataController () {

	}

	/// <summary>
	/// Callers must handle null. It comes back for any level index without listed text, for
	/// challenge levels past index 0, and for location types with no branch here.
	/// </summary>
	public static string[] LocationStoryTextForLocationSetup (SBGalaxyLocationType locationType, int levelIndex, SBGalaxyLocationChallengeModel challengeModel) {
		
		// First check if we're in a Challenge mode
		if (challengeModel != null && challengeModel.ChallengeType != SBLocationChallengeType.None) {
			// In challenge mode only level 0 gets text. Later levels go straight to the final null
			// and never reach the normal story branches, even for a location that has them.
			if (levelIndex == 0) {
				// When the model turns off the description, the second element is null. The array
				// then still has two entries, one of them null.
				return new string[] {
					"CHALLENGE MODE:\n" + challengeModel.ChallengeTitle,
					challengeModel.LocationIntroTextShouldShowChallengeDescription ? challengeModel.ChallengeDescription : null
				};
			}
		} else {
			// Every level index is passed on unchanged. Indices outside 0 to 14 reach the error
			// log in MainIntroStory.
			if (locationType == SBGalaxyLocationType.IntroSystemV2) {
				return MainIntroStory (levelIndex);
				
			} else if (locationType == SBGalaxyLocationType.SecondSystemCasual ||
					  locationType == SBGalaxyLocationType.SecondSystemMidcore) {
				
				if (levelIndex == 0) {
					// The first-encounter wording comes when neither variant is completed, or when
					// only this variant is. Otherwise the repeat wording is used.
					if (ShouldChooseFirstEncounterTextForLocations (locationType, SBGalaxyLocationType.SecondSystemCasual, SBGalaxyLocationType.SecondSystemMidcore)) {
						return new [] { 
							"The ship continued\non its journey.", 
							"Next it encountered the highly\nvolatile detonation block." 
						};
					} else {
						return new [] { 
							"The ship continued\nonwards.", 
							"Encountering more ruptures\nof detonation blocks." 
						};
					}
				}
			} else if (locationType == SBGalaxyLocationType.ThirdSystemCasual ||
					  locationType == SBGalaxyLocationType.ThirdSystemMidcore) {
				
				// Computed once before the index check because both the level 0 and level 1
				// branches use it.
				bool isFirstWithLocation = ShouldChooseFirstEncounterTextForLocations(locationType, SBGalaxyLocationType.ThirdSystemCasual, SBGalaxyLocationType.ThirdSystemMidcore);
				
				if (levelIndex == 0) {
					if (isFirstWithLocation) {
						return new [] { 
							"The ship ventured\ndeeper into the galaxy.", 
							"Next discovering a\nblock that was indestructible."  
						};
					} else {
						return new [] { 
							"The ship ventured\nonwards.", 
							"Encountering more ruptures\nof indestructible blocks."
						};
					}
					
				} else if (levelIndex == 1) {
					if (isFirstWithLocation) {
						return new [] {
							"The ship was also detecting\nan odd energy source...",
							"An energy source\nthat was nearby..."
						};
					} else {
						return new [] {
							"The ship was also detecting\nanother energy source...",
							"Meaning another evil\npresence may be nearby..."  
						};
					}
				}
				
			} else if (locationType == SBGalaxyLocationType.FourthSystemCasual ||
					  locationType == SBGalaxyLocationType.FourthSystemMidcore) {
				
				if (levelIndex == 0) {
					if (ShouldChooseFirstEncounterTextForLocations(locationType, SBGalaxyLocationType.FourthSystemCasual, SBGalaxyLocationType.FourthSystemMidcore)) {
						return new [] { 
							"Strange discoveries\ncontinued for the ship.", 
							"Next it found a block\nthat redirected energy."
						};
					} else {
						return new [] { 
							"The ship continued\neven deeper into the galaxy.", 
							"Encountering more\nenergy redirecting blocks."
						};
					}
				}
			} else if (locationType == SBGalaxyLocationType.FifthSystem) {
				if (levelIndex == 0) {
					return new [] {
						"Next the ship made the\noddest discovery yet.",
						"A gravitational anomaly\nthat warped space."
					};
				} else if (levelIndex == 1) {
					// Level 1 of this system returns a single-line array. Any other index above 1
					// falls through to null.
					return new [] {
						"The ship also sensed another\nevil presence lurked nearby..."
					};
				}
			} else if (locationType == SBGalaxyLocationType.SixthSystem) {
				if (levelIndex == 0) {
					return new [] {
						"The ship decided\nto change course...",
						"And steer directly towards\nthe center of the galaxy."
					};
				}

			} else if (locationType == SBGalaxyLocationType.FinalSystem) {
				if (levelIndex == 0) {
					return new [] {
						"At last the ship had\nreached the galactic center.",
						"Its journey was\nnear an end...",
						"Only one last\nchallenge remained..."
					};
				}
			} else if (locationType == SBGalaxyLocationType.EndGameCredits) {
				// All indices are passed on, but only an index of 0 or below gets text back.
				return GameCompletionStory (levelIndex);
			}
		}
		return null;
	}
	
	/// <summary>
	/// Returns true when neither variant is completed, or when only the current variant is. For
	/// example, if the current location is casual, casual is completed and midcore is not, the
	/// result is true. If midcore is completed, the result is false whether or not casual is.
	/// Completion is queried with challenge type None, so clearing either system in a challenge
	/// mode does not affect the choice.
	/// </summary>
	static bool ShouldChooseFirstEncounterTextForLocations (SBGalaxyLocationType currentLocation, SBGalaxyLocationType casualLocation, SBGalaxyLocationType midcoreLocation) {
		bool casualCompleted = SBDataSaveController.SharedInstance.HasGalaxyLocationBeenCompleted (casualLocation, SBLocationChallengeType.None);
		bool midcoreCompleted = SBDataSaveController.SharedInstance.HasGalaxyLocationBeenCompleted (midcoreLocation, SBLocationChallengeType.None);
		
		if ((!casualCompleted && !midcoreCompleted) ||
		    (currentLocation == casualLocation && casualCompleted && !midcoreCompleted) ||
		    (currentLocation == midcoreLocation && !casualCompleted && midcoreCompleted)) {
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Each index from 0 to 14 has a fixed block of one to three lines. The embedded newlines set
	/// where each line wraps on screen.
	/// </summary>
	static string[] MainIntroStory (int levelNum) {
		if (levelNum == 0) {
			return new string[] {
				"In a galaxy very far away. . .",
				"A spaceship left home \nto explore its galaxy."
			};
			
		} else if (levelNum == 1) {
			return new string[] {
				"The ship traveled \nfar and wide.",
				"But one day, it got too \nclose to a wormhole."
			};
			
		} else if (levelNum == 2) {
			return new string[] {
				"The wormhole moved the \nship a great distance.",
				"To the other side \nof the Universe."
			};
			
		} else if (levelNum == 3) {
			return new string[] {
				"The galaxy the ship found \nitself in was very odd.",
				"There were ruptures \nin space. . .",
				"holding strange block \nformations. . ."
			};
			
		} else if (levelNum == 4) {
			return new string[] {
				"Destroying the blocks \n sealed the ruptures.",
				"And fortunately, the ship \nhad capable weapons."
			};
			
		} else if (levelNum == 5) {
			return new string[] {
				"Some blocks contained \npowerful bonuses."
			};
			
		} else if (levelNum == 6) {
			return new string[] {
				"Some blocks were large,\ntaking more hits to destroy."
			};
			
		} else if (levelNum == 7) {
			return new string[] {
				"Some blocks contained \na special ore."
			};
			
		} else if (levelNum == 8) {
			return new string[] {
				"The ore could be used \nto upgrade the ship.",
				"With better weapons \nand stronger armor."
			};
			
		} else if (levelNum == 9) {
			return new string[] {
				"Once all ruptures in \na system were sealed...",
				"The core from a Neutron \nStar would be revealed."
			};
			
		} else if (levelNum == 10) {
			return new string[] {
				"Neutron Cores contained \nvast amounts of energy."
			};
			
		} else if (levelNum == 11) {
			return new string[] {
				"Energy to warp to different \nparts of the galaxy.",
				"Or even to travel to \ndifferent galaxies entirely."
			};
			
		} else if (levelNum == 12) {
			return new string[] {
				"And perhaps one day, \nwith enough cores . . .",
				"The energy to travel \nall the way home."
			};
			
		} else if (levelNum == 13) {
			return new string[] {
				"In the meantime, the ship would \nneed to be cautious."
			};
			
		} else if (levelNum == 14) {
			return new string[] {
				"For it would \nsoon discover . . .",
				". . . that it was not \nthe only life . . .",
				". . . on this side of \nthe Universe."
			};
		}
		// Reached for negative indices or indices above 14. It logs an error through Unity and
		// returns null instead of throwing.
		Debug.LogError("No story defined for intro levelNum: " + levelNum);
		return null;
	}
	
	/// <summary>
	/// Any index of 0 or below, including negatives, gets the credits. Positive indices get null.
	/// </summary>
	static string[] GameCompletionStory (int levelNum) {
		if (levelNum <= 0) {
			var credits = new [] {
				"Thank you for playing\nBroken Space!",
				"The Pulsar Core has unlocked all\nremaining Galaxy Map locations.",
				"Keep an eye out for\nfuture updates!"
			};
			// The three fixed lines are copied into a list so the strings from
			// SBNavigationCreditsViewController can be appended in order. The result is those
			// three lines followed by the credit strings.
			var creditsList = new List<string>(credits);
			creditsList.AddRange(SBNavigationCreditsViewController.CreditsStringArray());
			credits = creditsList.ToArray();
			return credits;
		}
		return null;
	}
}
