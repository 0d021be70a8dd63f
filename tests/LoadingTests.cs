/*
 * Runs AssetBundleController, built by Scenes.Loader, through one frame of the stub Host, once
 * with bundles off and once against a temporary folder of bundle files written in the stub WWW
 * format. The tests then check the loaded text assets, sprite collections and level data, and that
 * a puzzle piece picks up the loaded collections. The constructor resets the Host and records
 * every bool sent with AssetBundleCompleteEvent, so an m_Completed equal to { true } means this
 * listener saw exactly one event, carrying true.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class LoadingTests
{
	/// <summary>
	/// xUnit builds a new instance of the class for each test, so this list starts empty in every
	/// test.
	/// </summary>
	private readonly List<bool> m_Completed = new List<bool> ();

	public LoadingTests ()
	{
		Host.Reset ();
		EventDispatcher.addEventListener<bool> ("AssetBundleCompleteEvent", m_Completed.Add);
	}

	[Fact]
	public void BundlesOffLoadLevelsFromResources ()
	{
		AssetBundleController loader = Scenes.Loader (null);
		// The stub Host runs Start, and any coroutine it returns, to completion inside this one
		// call, so the asserts can read the results right after a single frame.
		Host.Frame (0.02f);

		Assert.Equal (new[] { true }, m_Completed);
		Assert.Null (loader.Levels);
		LevelData level = LevelDataManager.Instance.GetCurrentLevelData ();
		Assert.Equal (1, level.Id);
		Assert.Equal (EggKind.KIND_SOFT, level.GoldenBallEggB);
	}

	[Fact]
	public void BundlesOnDownloadEveryBatchInOrder ()
	{
		string dir = Path.Combine (Path.GetTempPath (), Path.GetRandomFileName ());
		// The first line picks the main asset's type in the stub AssetBundle; the lines after it
		// become the TextAsset's text.
		Bundle (dir, "Data/Levels", "TextAsset\n1,2,1\n2,0,0\n3,1,1");
		Bundle (dir, "Data/KonchiInfo", "TextAsset\nkonchi");
		for (int i = 0; i < 3; i++) {
			Bundle (dir, "Data/Level" + i, "TextAsset\nlevel " + i);
		}
		Bundle (dir, "SpriteCollection/HeadCollectionData", "tk2dSpriteCollectionData\nhead_01\nhead_02");
		Bundle (dir, "SpriteCollection/BodyCollectionData", "tk2dSpriteCollectionData\nbody_01");
		// The flag is static, so the finally block turns it back off and calls Init on
		// LevelDataManager.Instance again, keeping bundle-loaded data out of later tests.
		Global.UseAssetBundle = true;
		try {
			AssetBundleController loader = Scenes.Loader ("file://" + dir + "/");
			Host.Frame (0.02f);

			Assert.Equal (new[] { true }, m_Completed);
			Assert.Equal ("konchi", loader.KonchiInfo.text);
			Assert.Equal (new[] { "level 0", "level 1", "level 2" }, loader.Level.ConvertAll (t => t.text));
			Assert.Equal (new[] { "head_01", "head_02" }, loader.HeadCollectionData.spriteNames);
			Assert.Equal (new[] { "body_01" }, loader.BodyCollectionData.spriteNames);
			Assert.Equal (EggKind.KIND_STONE, LevelDataManager.Instance.GetCurrentLevelData ().GoldenBallEggA);

			// The asserts expect HeadId 2 to give spriteId 1 in the head collection loaded above,
			// which holds head_01 and head_02.
			Konchi konchi = Scenes.Piece (Scenes.Puzzle (), 0, 0, new KonchiData { HeadId = 2, BodyId = 1 });
			Assert.Same (loader.HeadCollectionData, konchi.headSprite.collection);
			Assert.Equal (1, konchi.headSprite.spriteId);
			Assert.Same (loader.BodyCollectionData, konchi.bodySprite.collection);
		} finally {
			Global.UseAssetBundle = false;
			LevelDataManager.Instance.Init ();
		}
	}

	private static void Bundle (string dir, string name, string content)
	{
		// Names such as "Data/Levels" become subfolders of dir, and WriteAllText does not create
		// folders, so the directory is created first.
		string path = Path.Combine (dir, name + ".unity3d");
		Directory.CreateDirectory (Path.GetDirectoryName (path));
		File.WriteAllText (path, content);
	}
}
