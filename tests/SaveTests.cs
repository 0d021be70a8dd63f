/*
 * Tests for saving stage progress in four places: PlayerPrefs under keys such as "SS<n>",
 * comma-separated resource files, an encrypted stage file, and the debug HUD buttons that
 * overwrite progress. Test parallelisation is turned off for the whole assembly, because every
 * class resets and shares the static Host, PlayerPrefs and singletons.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class SaveTests
{
	public SaveTests ()
	{
		Host.Reset ();
	}

	/// <summary>
	/// GetInfo gives the six stage fields joined with commas.
	/// </summary>
	private static string Info (StageData s)
	{
		return s.GetInfo ();
	}

	[Fact]
	public void PlayerPrefsStartWithStageOneAndKeepWhatChanged ()
	{
		// Reading empty prefs creates MAX_LEVEL default entries with only stage 1 unlocked, and
		// writes them back, for example "SS20".
		List<StageData> first = StageModel.ReadStageDataFromPlayerPrefs ();
		Assert.Equal (LevelDataManager.MAX_LEVEL, first.Count);
		Assert.True (first [0].Unlock);
		Assert.All (first.GetRange (1, 19), s => Assert.False (s.Unlock));
		Assert.Equal ("20,0,0,0,0,0", PlayerPrefs.GetString ("SS20", ""));

		StageData changed = new StageData (3, 1, 2, 1, 5, 1500, true);
		StageData unchanged = new StageData (4, 1, 3, 0, 0, 9);
		// Only entries flagged Changed are saved, and writing clears the flag. Stage 4, built
		// without the flag, reads back as its defaults.
		StageModel.WriteStageDataToPlayerPrefs (new List<StageData> { changed, unchanged });
		Assert.False (changed.Changed);

		List<StageData> read = StageModel.ReadStageDataFromPlayerPrefs ();
		Assert.Equal ("3,1,2,1,5,1500", Info (read [2]));
		Assert.Equal ("4,0,0,0,0,0", Info (read [3]));
	}

	[Fact]
	public void ResourceRowsTakeFiveOrSixColumns ()
	{
		string dir = Path.Combine (System.AppContext.BaseDirectory, "Resources", "Test");
		Directory.CreateDirectory (dir);
		// The second row has five columns and an empty third field, and both missing values read
		// as 0. The bad file's four-column row makes the whole read return null.
		File.WriteAllText (Path.Combine (dir, "Stages.txt"), "1,1,3,0,0,700\n2,1,,0,4\n");
		File.WriteAllText (Path.Combine (dir, "Bad.txt"), "1,1,3,0,0,700\n2,1,0,0\n");

		List<StageData> stages = StageModel.ReadStageDataFromResources ("Test/Stages");
		Assert.Equal (new[] { "1,1,3,0,0,700", "2,1,0,0,4,0" }, stages.ConvertAll (Info));
		Assert.Null (StageModel.ReadStageDataFromResources ("Test/Bad"));
	}

	[Fact]
	public void StageFileIsEncryptedAndReadOnce ()
	{
		string path = Path.GetTempFileName ();
		List<StageData> stages = new List<StageData> ();
		for (int i = 1; i <= LevelDataManager.MAX_LEVEL; i++) {
			stages.Add (new StageData (i, 1, i % 4, 0, 0, i * 100));
		}
		StageModel.WriteStageDataToFile (path, stages);
		// The plain row for stage 1 must not appear in the written text.
		Assert.DoesNotContain ("1,1,1,0,0,100", File.ReadAllText (path));

		List<StageData> read = StageModel.ReadStageDataFromFile (path);
		Assert.Equal (stages.ConvertAll (Info), read.ConvertAll (Info));
		// Reading deletes the file, so a second read returns null. A file holding only 5 of the
		// MAX_LEVEL stages returns null and is deleted too.
		Assert.False (File.Exists (path));
		Assert.Null (StageModel.ReadStageDataFromFile (path));

		StageModel.WriteStageDataToFile (path, stages.GetRange (0, 5));
		Assert.Null (StageModel.ReadStageDataFromFile (path));
		Assert.False (File.Exists (path));
	}

	[Fact]
	public void CheatButtonsOverwriteProgress ()
	{
		// The HUD's buttons are hit at x 10 and y 10, 60, 110 or 160, and each Click is followed
		// by one frame.
		Scenes.Obj ("HUD", null).AddComponent<BaseHUD> ();
		Click (10, 60);
		Assert.Equal ("", PlayerPrefs.GetString ("SS1", ""));

		Click (10, 10);
		Click (10, 160);
		List<StageData> all = StageModel.ReadStageDataFromPlayerPrefs ();
		Assert.All (all, s => Assert.True (s.Unlock && s.StarNum == 3));
		Assert.Equal ("100,1,1,1", PlayerPrefs.GetString ("CL100", ""));

		// y 110 sets progress up to stage 9, which is unlocked with no stars, and marks clear
		// flags up to 60.
		Click (10, 110);
		List<StageData> nine = StageModel.ReadStageDataFromPlayerPrefs ();
		Assert.Equal ("9,1,1,0,0,0", Info (nine [8]));
		Assert.Equal ("10,0,0,0,0,0", Info (nine [9]));
		Assert.Equal ("60,1,1,1", PlayerPrefs.GetString ("CL60", ""));
		Assert.Equal ("61,0,0,1", PlayerPrefs.GetString ("CL61", ""));

		// y 60 returns progress to the default: stage 1 unlocked and stage 2 locked.
		Click (10, 60);
		List<StageData> cleared = StageModel.ReadStageDataFromPlayerPrefs ();
		Assert.Equal ("1,1,0,0,0,0", Info (cleared [0]));
		Assert.Equal ("2,0,0,0,0,0", Info (cleared [1]));
		Assert.Equal ("60,0,0,1", PlayerPrefs.GetString ("CL60", ""));
	}

	private static void Click (float x, float y)
	{
		Host.Click (x, y);
		Host.Frame (0.02f);
	}
}
