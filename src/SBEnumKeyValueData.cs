/*
 * Fixed-size value array indexed by enum position that reports whether a write changed anything
 * and can pad a shorter saved array with defaults.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SBEnumKeyValueData<T, T2> where T : struct, IConvertible, IComparable, IFormattable {

	private T2[] dataArray;

	public SBEnumKeyValueData(int size) {
		dataArray = new T2[size];
	}
	public SBEnumKeyValueData(T2[] dataArrayIn) {
		dataArray = dataArrayIn;
	}
	public SBEnumKeyValueData(T2[] dataArrayIn, T2[] defaultArraySetup) {
		int defaultTotalSize = defaultArraySetup.Length;
		// A saved length of 3 with 5 defaults keeps saved values in slots 0 to 2 and defaults in 3
		// and 4; an equal or longer saved array is kept as is, not trimmed.
		if (dataArrayIn.Length < defaultTotalSize) { //array is fix to insert new values
			T2[] newArray = (T2[])defaultArraySetup.Clone();
			for (int i = 0; i < dataArrayIn.Length; i++) {
				newArray[i] = dataArrayIn[i];
			}
			dataArray = newArray;
		}
		else {
			dataArray = dataArrayIn;
		}
	}

	public int Length {
		get {
			return dataArray.Length;
		}
	}

	/// <summary>
	/// Only enumIndex selects the slot; the result is true just when the stored value differed,
	/// which is how callers decide whether to save.
	/// </summary>
	public bool SetEnumKeyToValue(T enumKey, int enumIndex, T2 dataValue) {
		int i = enumIndex;
		if (!EqualityComparer<T2>.Default.Equals(dataArray[i], dataValue)) {
			dataArray[i] = dataValue;
			return true;
		}
		return false;
	}

	public T2 ValueForEnumKey(T enumKey, int enumIndex) {
		int i = enumIndex;
		return dataArray[i];
	}

	int IntValueForEnumKey(T enumKey) {
		return enumKey.ToInt32(null);
	}

	/// <summary>
	/// Returns the live array itself, so writes through it skip the change check.
	/// </summary>
	public T2[] DataArray() {
		return dataArray;
	}

	public void PrintValues() {
		for (int i = 0; i < dataArray.Length; i++) {
			Debug.Log("i: " + i + " val: " + dataArray[i]);
		}
	}

}
