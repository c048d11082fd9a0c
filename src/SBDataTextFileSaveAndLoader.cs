using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
#if !UNITY_WP8
using Random = System.Random;
#endif

public class SBDataTextFileSaveAndLoader : SBDataFileSaveDetectorAndLoader {

	//INFO
	//this class allows you to save text to a file.
	//the text file can have arbitrary keys and values for which it saves for you
	//It allows you to save literal strings of text as well as lists of strings

	const int kEstimatedMaxKeys = 50;  //arbitrary
	const int kEstimatedMaxListStringLength = 100;  //arbitrary
	const int kEstimatedMaxFileSaveTextSize = 1500;  //arbitrary

	const string kFileSaveHeader = "{}";

	const string kSeperatorBetweenKeysAndValues = "\n";
	const string kSeperatorForListOfValues = ",";

	List<string> savedDataKeys = new List<string>(kEstimatedMaxKeys);
	List<string> savedDataValues = new List<string>(kEstimatedMaxKeys);

	StringBuilder dataValueStringBuilder = new StringBuilder(kEstimatedMaxListStringLength);
	StringBuilder fileSaveTextStringBuilder = new StringBuilder(kEstimatedMaxFileSaveTextSize);

	public override void SavePlayerInfoValue<T>(string paramName, T value) {
		base.SavePlayerInfoValue<T>(paramName, value);

		int keyIndex = IndexOfKey(paramName);

		if (keyIndex >= 0) {
			//if we found a key, override its value
			savedDataValues[keyIndex] = Convert.ToString(value, CultureInfo.InvariantCulture);
		}
		else {
			//if we didn't find a key, add this pair
			savedDataKeys.Add(paramName);
			savedDataValues.Add(Convert.ToString(value, CultureInfo.InvariantCulture));
		}
			
	}
	public override void SavePlayerInfoList<T>(string paramName, List<T> value) {
		base.SavePlayerInfoList<T>(paramName, value);

		int keyIndex = IndexOfKey(paramName);

		if (dataValueStringBuilder.Length > 0) { //safety reset data val string builder.
			dataValueStringBuilder.Remove(0, dataValueStringBuilder.Length);
		}

		for (int i = 0; i < value.Count; i++) {
			dataValueStringBuilder.Append(Convert.ToString(value[i], CultureInfo.InvariantCulture));
			if (i != value.Count - 1) {
				dataValueStringBuilder.Append(kSeperatorForListOfValues);
			}
		}
		if (keyIndex >= 0) {
			//if we found a key, override its value
			savedDataValues[keyIndex] = dataValueStringBuilder.ToString();
		}
		else {
			//if we didn't find a key, add this pair
			savedDataKeys.Add(paramName);
			savedDataValues.Add(dataValueStringBuilder.ToString());
		}

	}
	public override T LoadPlayerInfoValue<T>(string paramName) {
		
		int keyIndex = IndexOfKey(paramName);
		if (keyIndex < 0) {
			Debug.LogError("LoadPlayerInfoValue called when key doesn't exist for key: " + paramName);
			return default(T);
		}

		if (typeof(T) == typeof(string)) {
			return (T)Convert.ChangeType(savedDataValues[keyIndex], typeof(string));
		}
		else if (typeof(T) == typeof(int)) {
			return (T)Convert.ChangeType(ParseInt(savedDataValues[keyIndex]), typeof(int));
		}
		else if (typeof(T) == typeof(uint)) {
			return (T)Convert.ChangeType(ParseUInt(savedDataValues[keyIndex]), typeof(uint));
		}
		else if (typeof(T) == typeof(float)) {
			return (T)Convert.ChangeType(ParseFloat(savedDataValues[keyIndex]), typeof(float));
		}
		Debug.LogError("No support exists yet for data type: " + typeof(T).ToString());
		return default(T);
	}
	public override List<T> LoadPlayerInfoList<T>(string paramName) {
		
		int keyIndex = IndexOfKey(paramName);
		if (keyIndex < 0) {
			Debug.LogError("LoadPlayerInfoValue called when key doesn't exist for key: " + paramName);
			return null;
		}

		string stringSetOfValues = savedDataValues[keyIndex];
		if (stringSetOfValues == null || stringSetOfValues.Length == 0 ) {
			Debug.LogWarning("stringSetOfValues for key: " + paramName + " is: (" + stringSetOfValues + ")");
			return new List<T>();
		}
		string[] stringListOfValues = stringSetOfValues.Split(new string[] { kSeperatorForListOfValues }, StringSplitOptions.None);

		if (typeof(T) == typeof(string)) {
			return (List<T>)Convert.ChangeType(new List<string>(stringListOfValues), typeof(List<string>));
		}
		else if (typeof(T) == typeof(int) || typeof(T) == typeof(float) || typeof(T) == typeof(uint)) {
			List<T> listToReturn = new List<T>(stringListOfValues.Length);

			for (int i = 0; i < stringListOfValues.Length; i++) {
				if (typeof(T) == typeof(int)) {
					listToReturn.Add((T)Convert.ChangeType(ParseInt(stringListOfValues[i]), typeof(int)));
				}
				else if (typeof(T) == typeof(uint)) {
					listToReturn.Add((T)Convert.ChangeType(ParseUInt(stringListOfValues[i]), typeof(uint)));
				}
				else if (typeof(T) == typeof(float)) {
					listToReturn.Add((T)Convert.ChangeType(ParseFloat(stringListOfValues[i]), typeof(float)));
				}
				else {
					Debug.LogError("wtf?");
				}
			}

			return listToReturn;
		}
		Debug.LogError("No support exists yet for list data type: " + typeof(T).ToString());
		return null;

	}

	public override bool PlayerInfoDataExists(string paramName) {

		return IndexOfKey(paramName) >= 0;
	}

	private int ParseInt(string stringOfInt) {
		int parsedInt;
		if (int.TryParse(stringOfInt, out parsedInt)) {
			return parsedInt;
		}
		Debug.LogError("Couldn't parse int string: (" + stringOfInt + ")");
		return 0;
	}
	private uint ParseUInt(string stringOfUInt) {
		uint parsedUInt;
		if (uint.TryParse(stringOfUInt, out parsedUInt)) {
			return parsedUInt;
		}
		Debug.LogError("Couldn't parse uint string: (" + stringOfUInt + ")");
		return 0;
	}
	private float ParseFloat(string stringOfFloat) {
		float parsedFloat;
		if (float.TryParse(stringOfFloat, NumberStyles.Float, CultureInfo.InvariantCulture, out parsedFloat)) {
			return parsedFloat;
		}
		Debug.LogError("Couldn't parse float string: (" + stringOfFloat + ")");
		return 0.5f;
	}

	private int IndexOfKey(string keyString) {
		for (int i = 0; i < savedDataKeys.Count; i++) {
			if (keyString == savedDataKeys[i]) {
				return i;
			}
		}
		return -1;
	}

	private string BuildSaveFileString() {
		if (fileSaveTextStringBuilder.Length > 0) {
			fileSaveTextStringBuilder.Remove(0, fileSaveTextStringBuilder.Length);
		}

		fileSaveTextStringBuilder.Append(kFileSaveHeader);
		fileSaveTextStringBuilder.Append(kSeperatorBetweenKeysAndValues);
		for (int i = 0; i < savedDataValues.Count; i++) {
			fileSaveTextStringBuilder.Append(savedDataKeys[i]);
			fileSaveTextStringBuilder.Append(kSeperatorBetweenKeysAndValues);
			fileSaveTextStringBuilder.Append(savedDataValues[i]);
			fileSaveTextStringBuilder.Append(kSeperatorBetweenKeysAndValues);
		}
		return fileSaveTextStringBuilder.ToString();

	}
	public override void SaveStoredData() {

		if (fileNamePath == null) {
			Debug.LogError("Attempt to save a file that has no fileNamePath (possible an iCloud store?)");
			return;
		}

		SBDataSaveController.SharedInstance.SaveWillOccurFromFileSaver(this);

		string dataSaveString = BuildSaveFileString();
		try {
			SaveTextToDisk(fileNamePath, dataSaveString);
		}
		catch (System.Exception exception) {
			Debug.LogError("Couldn't save, got error: " + exception.ToString());
		}

		SBDataSaveController.SharedInstance.SaveDidOccurFromFileSaver(this, dataSaveString);

	}

	void SaveTextToDisk(string filePath, string textToSave) { //CAUTION can throw Exceptions

		textToSave = ScrambleText(textToSave);

		File.WriteAllText(filePath, textToSave);

		Debug.Log("Text To Save:------------------\n" + textToSave);

	}

	string[] RetreiveTextFromDisk(string filePath) { //CAUTION can throw Exceptions

		string retreivedText = File.ReadAllText(filePath);

		Debug.Log("Retreived Text:------------------\n" + retreivedText);

		retreivedText = DescrableText(retreivedText);
	
		string[] keyValueStorageBlocks = retreivedText.Split(new string[] { kSeperatorBetweenKeysAndValues }, StringSplitOptions.None);

		string[] tempButTrimmedKeyValuePairStringArray = new string[keyValueStorageBlocks.Length - 1];

		for (int i = 0; i < tempButTrimmedKeyValuePairStringArray.Length; i++) {
			tempButTrimmedKeyValuePairStringArray[i] = keyValueStorageBlocks[i];
		} 

		keyValueStorageBlocks = tempButTrimmedKeyValuePairStringArray; //drop the last block, which follows the trailing separator

		return keyValueStorageBlocks;
	}

	StringBuilder stringBuilderScrambler;

	string ScrambleText(string textIn) {
		SetupStringBuilderForText(textIn);

		char[] charArray = textIn.ToCharArray();

		for (int i = 0; i < charArray.Length; i++) {  //shifts characters after the header
			if (i < kFileSaveHeader.Length) {
				stringBuilderScrambler.Append(charArray[i]);
			}
			else {
				stringBuilderScrambler.Append((char)(charArray[i] + CharShiftForIndexOfText(i, textIn)));
			}
		}

		return stringBuilderScrambler.ToString();

	}
	string DescrableText(string textIn) {

		if (textIn.Length < kFileSaveHeader.Length || !(textIn.Substring(0, kFileSaveHeader.Length).Equals(kFileSaveHeader))) {
			Debug.LogError("Couldn't parse text: " + textIn);
			return string.Empty;
		}

		SetupStringBuilderForText(textIn);

		char[] charArray = textIn.ToCharArray();

		for (int i = 0; i < charArray.Length; i++) {  //shifts characters by number on unique shift for index of text.
			if (i < kFileSaveHeader.Length) {
				stringBuilderScrambler.Append(charArray[i]);
			}
			else {
				stringBuilderScrambler.Append((char)(charArray[i] - CharShiftForIndexOfText(i, textIn)));
			}
		}

		return stringBuilderScrambler.ToString();

	}

	void SetupStringBuilderForText(string textIn) {
		int newStringLenght = textIn.Length + 20;
		if (stringBuilderScrambler == null) {
			stringBuilderScrambler = new StringBuilder(newStringLenght);
		}
		stringBuilderScrambler.EnsureCapacity(newStringLenght);
		stringBuilderScrambler.Remove(0, stringBuilderScrambler.Length);
	}

	uint CharShiftForIndexOfText(int index, string textIn) {
		return ((uint)SFMath.PseudoRandomInt((uint)(textIn.Length + 42), (uint)(index + 42)) % 5) + 2; //can return 2 through 6
	}

	string fileNamePath;

	public SBDataTextFileSaveAndLoader LoadDataFromFileName(string fileName) {

		fileNamePath = Application.persistentDataPath + "/" + fileName + ".txt";

		if (savedDataKeys.Count > 0 || savedDataValues.Count > 0) {
			Debug.LogError("this.savedDataKeys or this.savedDataValues count is greater than zero");
			savedDataKeys.Clear();
			savedDataValues.Clear();
		}


		try {
			if (File.Exists(fileNamePath)) {
				string[] keyValueStorageBlocks = RetreiveTextFromDisk(fileNamePath);
				LoadDataFromDataStringArray(keyValueStorageBlocks);
			}
		}
		catch (System.Exception exception) {
			Debug.LogError("Couldn't load, got error: " + exception.ToString());
		}


		return this;
	}
	public SBDataTextFileSaveAndLoader LoadDataFromDataString(string dataString) {
		string[] keyValueStorageBlocks = dataString.Split(new string[] { kSeperatorBetweenKeysAndValues }, StringSplitOptions.None);
		if (keyValueStorageBlocks[keyValueStorageBlocks.Length -1].Equals(string.Empty)) {
			List<string> tempList = new List<string>(keyValueStorageBlocks);
			tempList.RemoveAt(tempList.Count - 1);
			keyValueStorageBlocks = tempList.ToArray();
		}

		LoadDataFromDataStringArray(keyValueStorageBlocks);
		return this;
	}
	private void LoadDataFromDataStringArray(string[] dataStringLines) {
		if ((dataStringLines.Length) == 0) {
			Debug.Log("File was empty");
		}
		else if (((dataStringLines.Length) - 1) % 2 == 0) {

			int totalNeededKeyValuePairs = (dataStringLines.Length - 1) / 2;
			for (int i = 0; i < totalNeededKeyValuePairs; i++) {
				int index = 1 + (i * 2);
				savedDataKeys.Add(dataStringLines[index]);
				savedDataValues.Add(dataStringLines[index + 1]);
			}

		}
		else {
			Debug.LogError("Got uneven array of text! Length is : " + (dataStringLines.Length));
		}

	}

	public override void DeleteAllDataFromSavedFile() {
		savedDataKeys.Clear();
		savedDataValues.Clear();

		if (fileNamePath != null && File.Exists(fileNamePath)) {
			File.Delete(fileNamePath);
		}

	}

	public override void PrintSavedData() {
		Debug.Log(BuildSaveFileString());
	}

}
