// The start: the host's loop over the game's scenes. It builds each scene (Scenes), runs frames on
// the engine stand-in, gives the input a player would give, and prints what the game's code did.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
	private const float FRAME = 0.05f;

	public static void Main ()
	{
		Console.WriteLine ("== Loading (bundles off)");
		EventDispatcher.addEventListener<bool> ("AssetBundleCompleteEvent", done => Console.WriteLine ("AssetBundleCompleteEvent: " + done));
		Scenes.Loader (null);
		Host.Frame (FRAME);
		LevelData level = LevelDataManager.Instance.GetCurrentLevelData ();
		Console.WriteLine ("Current level " + level.Id + ": golden ball eggs " + level.GoldenBallEggA + ", " + level.GoldenBallEggB);

		Console.WriteLine ("== Logo");
		tk2dSprite logo = Scenes.Logo ();
		for (int frame = 1; Application.loadedLevelName == null; frame++) {
			Host.Frame (FRAME);
			if (frame % 10 == 0) {
				Console.WriteLine (string.Format ("{0:F1}s: logo alpha {1:F2}", Time.time, logo.color.a));
			}
		}
		Console.WriteLine (string.Format ("{0:F2}s: level asked for: {1}", Time.time, Application.loadedLevelName));

		Console.WriteLine ("== Title");
		Scenes.Title () [0].Tap ();
		Console.WriteLine ("Game button: sound " + Managers.Sound.GetComponent<AudioSource> ().clip.name + ", level asked for: " + Application.loadedLevelName + ", ad banner media " + AdBannerObserver.MediaId);

		Console.WriteLine ("== Stage select");
		StageListController stageList = Scenes.StageSelect ();
		Host.Frame (FRAME);
		Host.Click (10, 10);
		Host.Frame (FRAME);
		Host.Click (10, 110);
		Host.Frame (FRAME);
		List<StageData> stages = StageModel.ReadStageDataFromPlayerPrefs ();
		List<StageHoge> rows = new List<StageHoge> ();
		for (int i = 0; i < stages.Count; i += 3) {
			rows.Add (new StageHoge (stages.GetRange (i, Math.Min (3, stages.Count - i))));
		}
		stageList.ListSet (rows);
		stageList.SetNextLevelKonchi (9);
		Host.Frame (FRAME);
		Console.WriteLine ("List rows: " + stageList.list.Count);
		foreach (StageItemChild icon in stageList.m_StageItemChildList) {
			string shown = icon.Unlock ? SpriteName (icon.NumUnit0) + " " + SpriteName (icon.NumUnit1) + ", stars " + SpriteName (icon.Star0) + " " + SpriteName (icon.Star1) + " " + SpriteName (icon.Star2) : "locked";
			string angel = icon.KonchiAngelClone.transform.childCount > 0 ? ", angel" : "";
			Console.WriteLine ("  " + icon.name + " at x " + icon.transform.localPosition.x.ToString ("F2") + ": " + shown + angel);
		}
		EventDispatcher.addEventListener<StageItemChild> ("StageSelectTap", icon => Console.WriteLine ("StageSelectTap: stage " + icon.Id));
		stageList.m_StageItemChildList [0].Button.Tap ();
		stageList.m_StageItemChildList [10].Button.Tap ();
		Console.WriteLine ("Locked stage tapped: sound " + Managers.Sound.GetComponent<AudioSource> ().clip.name);

		Console.WriteLine ("== Puzzle");
		Host.Reset ();
		Konchi prefab = Scenes.Puzzle ();
		Konchi[] pieces = {
			Scenes.Piece (prefab, 3, 0, new KonchiData { HeadId = 1, BodyId = 2, Kind = EggKind.KIND_SOFT }),
			Scenes.Piece (prefab, 3, 1, new KonchiData { HeadId = 2, BodyId = 1, Kind = EggKind.KIND_STONE }),
			Scenes.Piece (prefab, 4, 0, new KonchiData { HeadId = 3, BodyId = 3, Kind = EggKind.KIND_HARD })
		};
		Host.Frame (FRAME);
		foreach (Konchi piece in pieces) {
			piece.Drop ();
			Run (8);
		}
		Run (30);
		Print (pieces);
		Console.WriteLine ("Tap the soft egg in column 3");
		pieces [0].Break ();
		Run (10);
		Console.WriteLine ("Its content shown: " + pieces [0].IsVisibleKonchi () + ", score " + ScoreController.Instance.Score);
		Console.WriteLine ("Chain from it to its neighbours, twice");
		pieces [0].ChainBeside ();
		pieces [0].ChainBeside ();
		Run (10);
		Console.WriteLine ("Score " + ScoreController.Instance.Score);
		Console.WriteLine ("Remove the piece in column 3, row 1");
		pieces [0].ForceBreak (true);
		Run (40);
		Print (pieces);
	}

	private static string SpriteName (tk2dSprite sprite)
	{
		return sprite.collection.spriteNames [sprite.spriteId];
	}

	private static void Run (int frames)
	{
		for (int i = 0; i < frames; i++) {
			Host.Frame (FRAME);
		}
	}

	private static void Print (Konchi[] pieces)
	{
		foreach (Konchi piece in pieces) {
			Console.WriteLine (piece == null ? "  (removed)" : "  " + piece.Konchi_Data.Kind + " egg at column " + piece.I + ", row " + piece.J + ", position " + piece.transform.position);
		}
		Console.WriteLine ("Pieces in play: " + ComboRules.Instance.EggList.Count + ", score " + ScoreController.Instance.Score);
	}
}
