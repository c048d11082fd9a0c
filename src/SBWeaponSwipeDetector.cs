/*
 * Tracks touch x positions per weapon button to tell a sideways swipe apart from a tap that should
 * fire. Each touch that begins on a button resets that button's slot and marks it as a possible
 * swipe, which holds back firing. Later samples from the same touch build a streak whenever x
 * grows by at least 0.01 between consecutive samples, and the first smaller step moves the slot to
 * waiting and allows firing. SwipeHasOccurred reports a streak of 3 or more, and
 * InvalidateInputForWeaponIndex makes the slot ignore input until the next touch begins.
 */
using System.Collections.Generic;
using UnityEngine;

internal class SBWeaponSwipeDetector
{
    SBWeaponSlotSwipeData[] weaponButtonSlots;

    public SBWeaponSwipeDetector(int weaponButtons)
    {
        this.ResetWeaponButtonSlots(weaponButtons);
    }

    public void Reset()
    {
        this.ResetWeaponButtonSlots(weaponButtonSlots.Length);
    }

    void ResetWeaponButtonSlots(int weaponButtons)
    {
        // A fresh array starts every slot at state None (0), which ShouldContinueWithWeaponFire
        // treats as allowed to fire.
        weaponButtonSlots = new SBWeaponSlotSwipeData[weaponButtons];
        for(int i = 0; i < weaponButtonSlots.Length; i++)
        {
            // Slots are structs, so the list has to be assigned through the array element;
            // assigning through a copy would leave the slot unchanged.
            weaponButtonSlots[i].inputXPosValues = new List<float>();
        }
    }

    public void WeaponInputOccured(SFInputPosition inputPos, int buttonIndex)
    {
        if(buttonIndex >= weaponButtonSlots.Length)
        {
            Debug.LogWarning("no slots for button index "+buttonIndex);
        }
        else if(inputPos == null)
        {
            return;
        }
        else
        {
          if(inputPos.InputState() == SFInputPositionState.Began)
          {
              this.weaponButtonSlots[buttonIndex].inputXPosValues.Clear();
              this.weaponButtonSlots[buttonIndex].consecutiveSwipePotentialTouches = 0;
              this.weaponButtonSlots[buttonIndex].swipeState = WeaponSlotSwipeState.NewPotentialSwipe;
          }
          else if(this.weaponButtonSlots[buttonIndex].swipeState == WeaponSlotSwipeState.Completed)
          {
              return;
          }

          int count = this.weaponButtonSlots[buttonIndex].inputXPosValues.Count;
          // Recording stops at 71 samples per touch, and later moves of that touch are ignored.
          if(count > 70)
          {
              return;
          }

          this.weaponButtonSlots[buttonIndex].inputXPosValues.Add(inputPos.PercentagePosition().x);
          count++;

          // The first comparison is made only at the fourth sample, so steps between samples 1–2
          // and 2–3 never count. For example, x values 0.50, 0.52, 0.55, 0.57, 0.60 give a streak
          // of 2 after the fifth sample.
          if(count > 3)
          {
              float xDelta = this.weaponButtonSlots[buttonIndex].inputXPosValues[count - 1] - this.weaponButtonSlots[buttonIndex].inputXPosValues[count - 2];

              if(xDelta < this.MinimumXDeltaBetweenTouchesForSwipe())
              {
                  this.weaponButtonSlots[buttonIndex].swipeState = WeaponSlotSwipeState.WaitingForSwipe;
                  this.weaponButtonSlots[buttonIndex].consecutiveSwipePotentialTouches = 0;
              }
              else
              {
                  this.weaponButtonSlots[buttonIndex].consecutiveSwipePotentialTouches++;
              }
          }
      }
    }

    public bool ShouldContinueWithWeaponFire(int buttonIndex)
    {
        if(buttonIndex >= weaponButtonSlots.Length)
        {
            Debug.LogWarning("no slots for button index "+buttonIndex);
            return true;
        }

        // Firing is held back only while the slot is still a new possible swipe; out-of-range
        // indexes fire.
        return weaponButtonSlots[buttonIndex].swipeState != WeaponSlotSwipeState.NewPotentialSwipe;
    }

    public bool SwipeHasOccurred(int buttonIndex, bool directionLeft)
    {
        if(buttonIndex >= weaponButtonSlots.Length)
        {
            Debug.LogWarning("no slots for button index "+buttonIndex);
            return false;
        }

        // Only one direction is handled, so the other always returns false.
        if(directionLeft == false)
        {
            Debug.Log("No right detection yet...");
            return false;
        }

        if(weaponButtonSlots[buttonIndex].swipeState == WeaponSlotSwipeState.Completed)
        {
            return false;
        }

        return weaponButtonSlots[buttonIndex].consecutiveSwipePotentialTouches >= this.MinimumConsecutiveTouchesNeededForSwipe();
    }

    public void InvalidateInputForWeaponIndex(int buttonIndex)
    {
        if(buttonIndex >= weaponButtonSlots.Length)
        {
            Debug.LogWarning("no slots for button index "+buttonIndex);
        }
        else
        {
          this.weaponButtonSlots[buttonIndex].swipeState = WeaponSlotSwipeState.Completed;
        }
    }

    int MinimumConsecutiveTouchesNeededForSwipe()
    {
        return 3;
    }

    float MinimumXDeltaBetweenTouchesForSwipe()
    {
        return 0.01f;
    }

    struct SBWeaponSlotSwipeData
    {
        public WeaponSlotSwipeState swipeState;
        public int consecutiveSwipePotentialTouches;
        public List<float> inputXPosValues;
    }

    enum WeaponSlotSwipeState
    {
        None = 0,
        NewPotentialSwipe,
        WaitingForSwipe,
        Completed
    }
}
