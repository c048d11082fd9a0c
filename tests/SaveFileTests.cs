/*
 * Writes a number and a list through one text file loader into a new temporary data path, checks
 * the raw file, and then reads both back through a second loader on the same file name.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class SaveFileTests
{
	[Fact]
	public void ValuesSavedToTheFileAreReadBackByANewLoader()
	{
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		var saver = new SBDataTextFileSaveAndLoader().LoadDataFromFileName("v2_PlayerInfo");
		saver.SavePlayerInfoValue("AvailableOre", 1234);
		saver.SavePlayerInfoList("UpgradesPurchased", new List<int> { 3, 1, 4 });
		saver.SaveStoredData();

		string text = File.ReadAllText(Path.Combine(Application.persistentDataPath, "v2_PlayerInfo.txt"));
		// The key name is not in the file text, so the values are recovered only by reading them
		// back through a loader.
		Assert.StartsWith("{}", text);
		Assert.DoesNotContain("AvailableOre", text);

		var loader = new SBDataTextFileSaveAndLoader().LoadDataFromFileName("v2_PlayerInfo");
		Assert.Equal(1234, loader.LoadPlayerInfoValue<int>("AvailableOre"));
		Assert.Equal(new List<int> { 3, 1, 4 }, loader.LoadPlayerInfoList<int>("UpgradesPurchased"));
	}
}
