/*
 * Keeps a sliding time window of float arrays and averages them element by element. Subclasses add
 * samples through AddNewValuesWithTimeStamp, and UpdateWithNewTimeStamp moves samples older than
 * TimeDuration into a reuse pool. DurationAverageValueArray sums the remaining samples into a
 * reused buffer and divides by their count. Averaging does not check time, so samples expire only
 * when UpdateWithNewTimeStamp is called first.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps a reference to the array it is given, not a copy.
/// </summary>
internal class SFTimeBasedValueSmootherItem {
	public float[] Values;
	public float TimeStamp;
	
	public SFTimeBasedValueSmootherItem( float timeStampIn, params float[] floatValues ) {
		this.TimeStamp = timeStampIn;
		this.Values = floatValues;
	}

	public void SetTimeStampAndValues( float timeStampIn, float[] floatValues ) {
		this.TimeStamp = timeStampIn;
		this.Values = floatValues;
	}
}

public class SFTimeBasedArrayValuesSmoother {
	public float TimeDuration { get; set; }

	private List<SFTimeBasedValueSmootherItem> valueItems;
	private List<SFTimeBasedValueSmootherItem> pooledValueItems;
    private float[] previousSumValues;

	public SFTimeBasedArrayValuesSmoother( float timeDuration ) {
		this.TimeDuration = timeDuration;
        this.valueItems = new List<SFTimeBasedValueSmootherItem>();
        this.pooledValueItems = new List<SFTimeBasedValueSmootherItem>();
	}
    public SFTimeBasedArrayValuesSmoother() : this(1) {}


    /// <summary>
    /// The gap must be strictly greater than the window. With a duration of 1 and a timestamp of
    /// 5.0, a sample at 3.9 (gap 1.1) is pooled and one at 4.0 (gap 1.0) is kept.
    /// </summary>
    public void UpdateWithNewTimeStamp( float timeStamp) {
		for ( int i = valueItems.Count - 1; i >= 0; i-- ) {
			SFTimeBasedValueSmootherItem item = valueItems[i];
			if ( timeStamp - item.TimeStamp > this.TimeDuration ) {
				this.pooledValueItems.Add(item);
				this.valueItems.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// Reuses the last pooled item when there is one, so the pool shrinks from its end.
	/// </summary>
	protected void AddNewValuesWithTimeStamp( float timeStamp, params float[] values ) {
		if ( this.pooledValueItems.Count > 0 ) {
			SFTimeBasedValueSmootherItem newItem = this.pooledValueItems[this.pooledValueItems.Count - 1];
			newItem.SetTimeStampAndValues(timeStamp, values);
			this.valueItems.Add(newItem);
			this.pooledValueItems.Remove(newItem);
		} else {
			this.valueItems.Add(new SFTimeBasedValueSmootherItem(timeStamp, values));
		}
	}

	/// <summary>
	/// The items are dropped without returning to the pool, so later adds allocate new ones.
	/// </summary>
	public void Clear() {
		this.valueItems.Clear();
	}

    /// <summary>
    /// Returns null when there are no samples. The returned array is the buffer the next call
    /// overwrites, so copy it before calling again. Samples [2] and [4] sum to [6] and give [3].
    /// </summary>
    public float[] DurationAverageValueArray() {
        if ( this.valueItems.Count == 0 ) {
            return null;
        } else {
            float[] sumValues;
            // The first sample's length sets the size, and samples of another length are logged
            // and left out of the sum.
            int valueArraySize = this.valueItems[0].Values.Length;
            
            if (this.previousSumValues != null && this.previousSumValues.Length == valueArraySize) {
                sumValues = this.previousSumValues;
                System.Array.Clear(sumValues, 0, valueArraySize);
            } else {
                sumValues = new float[valueArraySize];
            }
            this.previousSumValues = sumValues;
            
			for ( int i = 0; i < this.valueItems.Count; i++ ) {
				SFTimeBasedValueSmootherItem item = this.valueItems[i];
                AddValuesFromSourceToTarget(item.Values, sumValues);
			}
            return DivideArrayValuesBy(sumValues, this.valueItems.Count);
        }
    }

    public float[] AddValuesFromSourceToTarget( float[] sourceArray, float[] targetArray) {
        if (sourceArray.Length == targetArray.Length) {
            for (int i = 0; i < sourceArray.Length; i++) {
                targetArray[i] += sourceArray[i];
            }
        } else {
            SFDebug.LogError("array size mismatch");
        }
        return targetArray;
    }

    /// <summary>
    /// Divides in place and returns the same array.
    /// </summary>
    public float[] DivideArrayValuesBy( float[] array, int divider) {
        for (int i = 0; i < array.Length; i++) {
            array[i] /= divider;
        }
        return array;
    }
}
