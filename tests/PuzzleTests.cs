/*
 * Tests for puzzle pieces, the grid, scoring and the gauge, advanced in 0.05-second frames. The
 * constructor resets Host, initialises LevelDataManager and builds the puzzle scene. That scene
 * supplies the prefab that Piece clones, with head 2, body 3, a kind and a content number.
 * Assertions read singletons such as GridsController, ScoreController and PositionRules. They also
 * read sprite names, looked up through each sprite's collection.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PuzzleTests
{
	private readonly Konchi m_Prefab;

	public PuzzleTests ()
	{
		Host.Reset ();
		LevelDataManager.Instance.Init ();
		m_Prefab = Scenes.Puzzle ();
	}

	/// <summary>
	/// content is cast straight to EggContent, so plain numbers such as 5 or 105 choose the bonus
	/// or item sprite below.
	/// </summary>
	private Konchi Piece (int i, int below, EggKind kind, int content = 0)
	{
		return Scenes.Piece (m_Prefab, i, below, new KonchiData { HeadId = 2, BodyId = 3, Kind = kind, Content = (EggContent)content });
	}

	/// <summary>
	/// Turns a spriteId into its name in the collection, so assertions compare readable names.
	/// </summary>
	private static string Shown (tk2dSprite sprite)
	{
		return sprite.collection.spriteNames [sprite.spriteId];
	}

	private static int Score {
		get { return ScoreController.Instance.Score; }
	}

	private static void Run (int frames)
	{
		for (int i = 0; i < frames; i++) {
			Host.Frame (0.05f);
		}
	}

	[Fact]
	public void GridIsBuiltFromTheSpriteSize ()
	{
		GridsController grids = GridsController.Instance;
		// The asserted values fit 7 columns by 9 rows. That gives 63 cells, a pixel width of 480 /
		// 7 ≈ 68.571, and Id 23 = 3 × 7 + 2 for column 2, row 3. The object name puts the row
		// first.
		Assert.Equal (63, grids.GridList.Count);
		GameObject cell = grids.GetGridObj (2, 3);
		Assert.Equal ("Grid_3_2", cell.name);
		Assert.Equal (23, grids.GetGrid (2, 3).Id);
		Assert.Equal (-0.3f, cell.transform.localPosition.x, 4);
		Assert.Equal (-0.9f, grids.GridYList [1], 4);
		Assert.Same (grids.GetGrid (0, 1), grids.GetGridInGame (0, 1));
		// Row 0, row 8 and column 7 lie outside the playable area and return null. Inside it,
		// GetGridInGame returns the same object as GetGrid.
		Assert.Null (grids.GetGridInGame (0, 0));
		Assert.Null (grids.GetGridInGame (0, 8));
		Assert.Null (grids.GetGridInGame (7, 1));
		Assert.Equal (480f / 7, grids.GetPixelGridWidth (), 3);
	}

	[Fact]
	public void SetDataShowsSpritesByKindAndContent ()
	{
		Konchi bonus = Piece (0, 0, EggKind.KIND_HARD, 5);
		// Head id 2 shows sprite 1 and body id 3 shows sprite 2.
		Assert.Equal (1, bonus.headSprite.spriteId);
		Assert.Equal (2, bonus.bodySprite.spriteId);
		Assert.Equal ("hard_01", Shown (bonus.eggSprite));
		Assert.Equal ("bonus_05", Shown (bonus.goldSprite));
		Assert.True (bonus.IsBonus ());
		// Content 105 picks the item sprite, where content 5 picked the bonus sprite.
		Assert.Equal ("item_05", Shown (Piece (1, 0, EggKind.KIND_STONE, 105).goldSprite));

		// A golden ball replaces the egg with the soft sprite and the bonus mark with the golden
		// ball, whatever the kind was.
		bonus.SetGoldenBall (1);
		Assert.True (bonus.IsGold ());
		Assert.Equal ("soft_01", Shown (bonus.eggSprite));
		Assert.Equal ("goldenball", Shown (bonus.goldSprite));
	}

	[Fact]
	public void DroppedPiecesFallAndLandOnTheirRows ()
	{
		Konchi lower = Piece (2, 0, EggKind.KIND_SOFT);
		Konchi upper = Piece (2, 1, EggKind.KIND_SOFT);
		Host.Frame (0.05f);
		float y = lower.transform.position.y;
		lower.Drop ();
		upper.Drop ();
		Host.Frame (0.05f);
		// One frame after Drop the piece has fallen DROP_SPEED × 0.05.
		Assert.Equal (y - PuzzleController.Instance.DROP_SPEED * 0.05f, lower.transform.position.y, 4);
		// While the controller is paused, falling stops, so three frames leave y unchanged.
		PuzzleController.Instance.Pause = true;
		Run (3);
		Assert.Equal (y - PuzzleController.Instance.DROP_SPEED * 0.05f, lower.transform.position.y, 4);
		PuzzleController.Instance.Pause = false;
		Run (40);

		// Forty frames (2 s) let both pieces land. They end on rows 1 and 2, and grid (2, 2) now
		// holds the upper piece.
		Assert.Equal (new[] { 1, 2 }, new[] { lower.J, upper.J });
		Assert.Equal (-0.6f, upper.transform.position.y, 4);
		Assert.Same (upper.gameObject, GridsController.Instance.GetGrid (2, 2).GameObj);
		Assert.True (upper.chara.GetComponent<Animation> ().IsPlaying ("TouchDownAnime"));
	}

	[Fact]
	public void TapBreaksSoftEggsOnly ()
	{
		Konchi soft = Piece (0, 0, EggKind.KIND_SOFT);
		Konchi hard = Piece (1, 0, EggKind.KIND_HARD);
		// A hard egg gives no score on Break. The first Break of a soft egg only peels it: it
		// plays the sound and animation and marks the piece broke. A later Break scores 10.
		hard.Break ();
		Assert.Equal (0, Score);
		soft.Break ();
		Assert.Equal ("peel_egg", Managers.Sound.GetComponent<AudioSource> ().clip.name);
		Assert.True (soft.softEggSprite.IsPlaying ("SoftEggBreak"));
		Assert.True (soft.IsBroke ());
		Run (10);
		Assert.True (soft.IsVisibleKonchi ());
		// Compared with == because a destroyed Unity object equals null only through its
		// overloaded operator; ten frames (0.5 s) are enough for the peel sprite to be destroyed.
		Assert.True (soft.softEggSprite == null);
		soft.Break ();
		Assert.Equal (10, Score);
	}

	[Fact]
	public void ChainBreaksNeighboursByKind ()
	{
		// Soft pieces are at columns 3 and 2, hard at 4, stone above at (3, 1) and soft at 5,
		// which is not next to column 3. Each piece is dropped and given 20 frames to land.
		Konchi[] pieces = { Piece (3, 0, EggKind.KIND_SOFT), Piece (2, 0, EggKind.KIND_SOFT), Piece (4, 0, EggKind.KIND_HARD), Piece (3, 1, EggKind.KIND_STONE), Piece (5, 0, EggKind.KIND_SOFT) };
		foreach (Konchi k in pieces) {
			k.Drop ();
			Run (20);
		}
		// The first chain scores 300 and cracks the stone to its second sprite, but leaves column
		// 5 alone. The second chain breaks the stone and brings the score to 600. The third adds
		// nothing.
		pieces [0].ChainBeside ();
		Assert.Equal (300, Score);
		Assert.Equal ("stone_02", Shown (pieces [3].eggSprite));
		Assert.False (pieces [4].IsBroke ());
		pieces [0].ChainBeside ();
		Assert.Equal (600, Score);
		Assert.True (pieces [3].IsBroke ());
		pieces [0].ChainBeside ();
		Assert.Equal (600, Score);
	}

	[Fact]
	public void ForceBreakRemovesThePieceAndDropsThoseAbove ()
	{
		Konchi lower = Piece (2, 0, EggKind.KIND_SOFT);
		Konchi upper = Piece (2, 1, EggKind.KIND_HARD);
		lower.Drop ();
		upper.Drop ();
		Run (40);
		// The column count is set by hand so that the decrement to 1 after ForceBreak can be
		// asserted.
		PositionRules.Instance.EggNumInColumn [2] = 2;
		List<bool> busy = new List<bool> ();
		// Records every GameBusyEvent value; exactly one false is expected after the break
		// settles.
		EventDispatcher.addEventListener<bool> ("GameBusyEvent", busy.Add);

		lower.ForceBreak (true);
		Run (40);
		Assert.True (lower == null);
		Assert.Equal (1, PositionRules.Instance.EggNumInColumn [2]);
		Assert.Equal (new[] { upper }, ComboRules.Instance.EggList);
		Assert.Equal (new[] { false }, busy);
		// The upper piece takes the lower one's place: nothing below it, row 1, grid (2, 1), with
		// grid (2, 2) now empty.
		Assert.Equal (0, upper.BelowKonchiNumber);
		Assert.Equal (1, upper.J);
		Assert.Same (upper.gameObject, GridsController.Instance.GetGrid (2, 1).GameObj);
		Assert.Null (GridsController.Instance.GetGrid (2, 2).GameObj);
	}

	[Fact]
	public void MatchingAndMarks ()
	{
		Konchi a = Piece (0, 0, EggKind.KIND_SOFT);
		Konchi b = Piece (1, 0, EggKind.KIND_SOFT);
		// A piece never matches its own head.
		Assert.False (a.IsSameHead (a));
		Assert.True (a.IsSameHead (b));
		b.bodySprite.spriteId = 7;
		Assert.False (a.IsSameBody (b));
		// After SetGoldenBall a golden piece stops matching a plain head. Once both pieces are
		// golden their bodies match, even though body 7 differs.
		a.SetGoldenBall (0);
		Assert.False (a.IsSameHead (b));
		b.SetGoldenBall (0);
		Assert.True (a.IsSameBody (b));

		// Blink flips the head's green channel every two frames (0.1 s). Turning Blink off
		// restores 1.
		a.Blink = true;
		Run (2);
		Assert.Equal (1, a.headSprite.color.g);
		Run (2);
		Assert.Equal (0, a.headSprite.color.g);
		a.Blink = false;
		Run (4);
		Assert.Equal (1, a.headSprite.color.g);

		a.ChangeRed ();
		Assert.Equal (new Color (1, 0, 0), a.bodySprite.color);
		a.ChangeBlue ();
		Assert.True (a.particleHearts.active && a.heartSprite.gameObject.active && !a.IsSelected ());
		a.ChangeGreen ();
		Assert.True (a.IsSelected () && !a.heartSprite.gameObject.active);
		a.ChangeNormal ();
		Assert.False (a.IsSelected () || a.particleHearts.active);
		Assert.Equal (new Color (1, 1, 1), a.headSprite.color);
	}

	[Fact]
	public void GaugeScalesTheBarAndPicksTheIcon ()
	{
		GameObject root = Scenes.Root ("Gauge");
		GaugeController gauge = root.AddComponent<GaugeController> ();
		gauge.bar = Scenes.Obj ("Bar", root);
		gauge.chara = Scenes.Sprite<tk2dSprite> ("Chara", root, "bar_konchi_0", "bar_konchi_1", "bar_konchi_2", "bar_konchi_3", "bar_konchi_4", "bar_konchi_5", "bar_konchi_clear");
		gauge.mark = Scenes.Obj ("Mark", root);
		gauge.mark.AddComponent<Animation> ();
		gauge.flashSprite = Scenes.Sprite<tk2dAnimatedSprite> ("Flash", root);
		gauge.flashSprite.clips = new[] { Scenes.Clip ("FlashLoop", tk2dSpriteAnimationClip.WrapMode.Loop, "") };
		root.active = true;
		Assert.Equal (0, gauge.bar.transform.localScale.x);

		// SetBar animates over six frames (0.3 s), so after three frames the scale is halfway at
		// 0.125.
		gauge.SetBar (0.25f);
		Run (3);
		Assert.Equal (0.125f, gauge.bar.transform.localScale.x, 3);
		Run (3);
		Assert.Equal (0.25f, gauge.bar.transform.localScale.x, 3);
		Assert.Equal ("bar_konchi_2", Shown (gauge.chara));
		Assert.True (gauge.mark.GetComponent<Animation> ().IsPlaying ("GaugeMarkAnime"));
		Assert.False (gauge.flashSprite.IsPlaying ("FlashLoop"));
		gauge.SetBar (0.995f);
		Assert.Equal ("bar_konchi_5", Shown (gauge.chara));

		// A value above 1 is held at full scale, which shows the clear icon and loops the flash.
		gauge.SetBar (1.5f);
		Run (6);
		Assert.Equal (1, gauge.bar.transform.localScale.x, 3);
		Assert.Equal ("bar_konchi_clear", Shown (gauge.chara));
		Assert.True (gauge.flashSprite.IsPlaying ("FlashLoop"));
	}
}
