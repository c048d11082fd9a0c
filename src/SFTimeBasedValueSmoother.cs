/*
 * Narrows the array smoother to single floats: each sample becomes a one-element array, and the
 * average is element zero.
 */
using UnityEngine;

public class SFTimeBasedValueSmoother : SFTimeBasedArrayValuesSmoother {

    private float[] valuesArray;

	public SFTimeBasedValueSmoother( float timeDuration ) : base( timeDuration ) {
	}
    public SFTimeBasedValueSmoother() : base() {
	}


    public void AddNewValueWithTimeStamp( float value, float timeStamp ) {
		// A new array for each sample, because the stored item keeps this reference.
		this.valuesArray = new float[]{ value };

		this.AddNewValuesWithTimeStamp(timeStamp, this.valuesArray);
    }

    /// <summary>
    /// Needs at least one sample in the window, since the base method returns null when empty.
    /// </summary>
    public float DurationAverageValue() {
        return this.DurationAverageValueArray()[0];
    }

}
