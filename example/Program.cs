// The start: the host's loop over the game's scenes. It builds each scene (Scenes), runs frames on
// the engine stand-in, gives the input a player would give, and prints what the game's code did.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Seconds of game time each Host.Frame call advances; with 0.05 s, the logo loop's print every
	/// 10 frames comes every 0.5 s.
	/// </summary>
	private const float FRAME = 0.05f;

	public static void Main ()
	{
		Console.WriteLine ("== Loading (bundles off)");
		// Registered before the loader exists, because a dispatch reaches only listeners already
		// added, and this Action<bool> only gets dispatches whose data is bool.
		EventDispatcher.addEventListener<bool> ("AssetBundleCompleteEvent", done => Console.WriteLine ("AssetBundleCompleteEvent: " + done));
		// null makes Scenes.Loader keep the loader's default bundleURL through ??.
		Scenes.Loader (null);
		Host.Frame (FRAME);
		LevelData level = LevelDataManager.Instance.GetCurrentLevelData ();
		Console.WriteLine ("Current level " + level.Id + ": golden ball eggs " + level.GoldenBallEggA + ", " + level.GoldenBallEggB);

		Console.WriteLine ("== Logo");
		tk2dSprite logo = Scenes.Logo ();
		// The loop ends on the first frame that the logo's code asks for a level, since
		// loadedLevelName stays null until then.
		for (int frame = 1; Application.loadedLevelName == null; frame++) {
			Host.Frame (FRAME);
			if (frame % 10 == 0) {
				Console.WriteLine (string.Format ("{0:F1}s: logo alpha {1:F2}", Time.time, logo.color.a));
			}
		}
		Console.WriteLine (string.Format ("{0:F2}s: level asked for: {1}", Time.time, Application.loadedLevelName));

		Console.WriteLine ("== Title: tap Game");
		Scenes.Title () [0].Tap ();
		Console.WriteLine ("Sound " + Managers.Sound.GetComponent<AudioSource> ().clip.name + ", level asked for: " + Application.loadedLevelName + ", ad banner media " + AdBannerObserver.MediaId);

		Console.WriteLine ("== Stage select: progress saved by the HUD's Cheat Clear");
		StageListController stageList = Scenes.StageSelect ();
		Host.Click (10, 10);
		Host.Frame (FRAME);
		Host.Click (10, 110);
		Host.Frame (FRAME);
		List<StageData> stages = StageModel.ReadStageDataFromPlayerPrefs ();
		List<StageItemData> rows = new List<StageItemData> ();
		// Groups stages three to a row; for example 20 stages give six rows of 3 and a last row of
		// Math.Min(3, 20 - 18) = 2.
		for (int i = 0; i < stages.Count; i += 3) {
			rows.Add (new StageItemData (stages.GetRange (i, Math.Min (3, stages.Count - i))));
		}
		stageList.ListSet (rows);
		Console.WriteLine ("List rows: " + stageList.list.Count);
		foreach (StageItemChild icon in stageList.m_StageItemChildList) {
			// A locked icon prints no sprites; an unlocked one prints, for each sprite, the name
			// at its spriteId.
			string shown = icon.Unlock ? Shown (icon.NumUnit0) + " " + Shown (icon.NumUnit1) + ", stars " + Shown (icon.Star0) + " " + Shown (icon.Star1) + " " + Shown (icon.Star2) : "locked";
			Console.WriteLine ("  " + icon.name + " at x " + icon.transform.localPosition.x.ToString ("F2") + ": " + shown);
		}

		Console.WriteLine ("== Puzzle");
		Host.Reset ();
		Konchi prefab = Scenes.Puzzle ();
		// Two pieces go in column 3 and one in column 4; the third argument becomes
		// BelowKonchiNumber, 1 for the piece dropped onto column 3's first.
		Konchi[] pieces = {
			Scenes.Piece (prefab, 3, 0, new KonchiData { HeadId = 1, BodyId = 2, Kind = EggKind.KIND_SOFT }),
			Scenes.Piece (prefab, 3, 1, new KonchiData { HeadId = 2, BodyId = 1, Kind = EggKind.KIND_STONE }),
			Scenes.Piece (prefab, 4, 0, new KonchiData { HeadId = 3, BodyId = 3, Kind = EggKind.KIND_SOFT, Content = (EggContent)5 })
		};
		// Each drop gets 8 frames (0.4 s) before the next starts, and the 30 frames after the loop
		// let the last one land.
		foreach (Konchi piece in pieces) {
			piece.Drop ();
			Run (8);
		}
		Run (30);
		foreach (Konchi piece in pieces) {
			Console.WriteLine ("  " + piece.Konchi_Data.Kind + " egg landed at column " + piece.I + ", row " + piece.J + ", position " + piece.transform.position);
		}
		// Breaks pieces 0, 2, then 1; the score printed after each is the running total, not that
		// break's points.
		foreach (int i in new[] { 0, 2, 1 }) {
			pieces [i].Break ();
			Run (10);
			Console.WriteLine ("Tap the egg at column " + pieces [i].I + ", row " + pieces [i].J + ": broken " + pieces [i].IsBroke () + ", score " + ScoreController.Instance.Score);
		}
	}

	/// <summary>
	/// An unset or out-of-range spriteId throws here instead of printing.
	/// </summary>
	private static string Shown (tk2dSprite sprite)
	{
		return sprite.collection.spriteNames [sprite.spriteId];
	}

	private static void Run (int frames)
	{
		for (int i = 0; i < frames; i++) {
			Host.Frame (FRAME);
		}
	}
}
