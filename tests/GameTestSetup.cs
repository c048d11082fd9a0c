using System.IO;
using UnityEngine;

// What the tests share: a fresh save in a folder of its own, the save read back from its files,
// and the start scene's objects (the object cache and 3D text that the level data is served with).
static class GameTestSetup
{
	// The save's loading reads the scene's debug options. LoadData reads the files once per process;
	// DeleteAllDataFromSavedFile forgets the state and loads again from the current (empty) folder.
	public static SBDataSaveController FreshSave()
	{
		BuildScene();
		SBDataSaveController.SharedInstance.LoadData();
		SBDataSaveController.SharedInstance.DeleteAllDataFromSavedFile();
		return SBDataSaveController.SharedInstance;
	}

	// Writes the save, copies its files to a new folder and loads them there, as a restart would.
	public static void ReloadSave()
	{
		SBDataSaveController.SharedInstance.SaveDataImmediately();
		LoadAsWritten();
	}

	// Copies the save's files, as they are, to a new folder and loads them there.
	public static void LoadAsWritten()
	{
		string written = Application.persistentDataPath;
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		foreach (string file in Directory.GetFiles(written)) {
			File.Copy(file, Path.Combine(Application.persistentDataPath, Path.GetFileName(file)));
		}
		SBDataSaveController.SharedInstance.DeleteAllDataFromSavedFile();
	}

	public static void BuildScene()
	{
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		StandInPlayer.Reset();
		StartScene.Build(SBGameStartupState.NavigationDirect);
	}
}
