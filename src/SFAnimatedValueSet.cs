using UnityEngine;
using System.Collections.Generic;

public class SFAnimatedValueSet {
    private List<SFAnimatedValue> animatedValues;
    private List<SFAnimatedValue> pendingJustAddedAnimatedValues = new List<SFAnimatedValue>(); // These are values that were added during the Update call. They get moved into the main list at the start of the next update.
    private Object safteyObjectRef;
    private bool safteyObjectIsSet = false;
        

    public SFAnimatedValueSet() {
        animatedValues = new List<SFAnimatedValue>();
    }

    public SFAnimatedValueSet( int startArraySize ) {
        animatedValues = new List<SFAnimatedValue>(startArraySize);
    }
    
	/** Usage Notes- You can use this constructor to create set that keeps all your gameobjects in sync with your main gameobject. For instance, if you want all parts of a hat to animate with
     * the main body of a character. In that case pass the main body's gameobject as an arg here. Once that object is destroyed, the set stops updating its values.
     */
    public SFAnimatedValueSet( Object safteyObject ) {
        this.animatedValues = new List<SFAnimatedValue>();
        safteyObjectRef = safteyObject;
        this.safteyObjectIsSet = true;
    }

	public void Update() {
        if (safteyObjectIsSet) {
            if (null == safteyObjectRef) {
                return;
            }
        }

        AddPendingAnimatedValues();

        for (int i = animatedValues.Count-1; i >= 0; i--) {
            SFAnimatedValue animatedVal = animatedValues[i];
            if (!animatedVal.IsCompleted) {
                animatedVal.Update();
            }
        }
        RemoveCompletedAnimatedValues();
	}

	public void Update( float timeDelta ) {
        if (safteyObjectIsSet) {
            if (null == safteyObjectRef) {
                return;
            }
        }

        AddPendingAnimatedValues();

        for (int i = animatedValues.Count-1; i >= 0; i--) {
            SFAnimatedValue animatedVal = animatedValues[i];
            animatedVal.Update(timeDelta);
        }
        RemoveCompletedAnimatedValues();
    }

    public void AddAnimatedValue( SFAnimatedValue animatedValue ) {
        pendingJustAddedAnimatedValues.Add(animatedValue); // Wait until next update cycle to add these values
    }

    public void RemoveAllAnimatedValues( bool andFinish = false ) {
        AddPendingAnimatedValues();

        if ( andFinish ) {
            for ( int i = animatedValues.Count-1; i >= 0; i-- ) {
                animatedValues[i].Complete(true);
            }
        }
        animatedValues.Clear();
    }

    public void RemoveAnimatedValue( SFAnimatedValue animatedVal ) {
        int numRemoved = 0;
        for ( int i = animatedValues.Count - 1; i >= 0; i-- ) {
            SFAnimatedValue tempVal = animatedValues[i];
            if ( tempVal == animatedVal ) {
                animatedValues.RemoveAt(i);
                numRemoved++;
            }
        }
        for ( int i = pendingJustAddedAnimatedValues.Count - 1; i >= 0; i-- ) {
            SFAnimatedValue tempVal = pendingJustAddedAnimatedValues[i];
            if (tempVal == animatedVal) {
                pendingJustAddedAnimatedValues.RemoveAt(i);
                numRemoved++;
            }
        }
    }

    private void AddPendingAnimatedValues() {
        // Add our values that are waiting until the next cycle to be added into the main list
        animatedValues.AddRange( pendingJustAddedAnimatedValues );
        pendingJustAddedAnimatedValues.Clear();
    }

    private void RemoveCompletedAnimatedValues() {
        for (int i = animatedValues.Count-1; i >= 0; i--) {
            if( animatedValues[i].IsCompleted ) {
                animatedValues[i].WillBeRemovedFromAnAnimatedValueSet();
                animatedValues.RemoveAt(i);
            }
        }
    }

    public int Count {
        get{ return animatedValues.Count + pendingJustAddedAnimatedValues.Count; }
    }
}
