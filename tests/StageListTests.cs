/*
 * Tests for the stage select list. The constructor fills two rows: stages 1, 7 and 8, then stages
 * 9 and 10. ListSet flattens their icons into m_StageItemChildList in row order, so index 3 is
 * stage 9 and index 4 is stage 10. Taps are checked through the "StageSelectTap" event and the
 * last sound clip.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StageListTests
{
	private readonly StageListController m_List;

	public StageListTests ()
	{
		Host.Reset ();
		m_List = Scenes.StageSelect ();
		m_List.ListSet (new List<StageItemData> {
			new StageItemData (new List<StageData> { new StageData (1, 1, 2, 0, 0, 0), new StageData (7, 1, 3, 0, 0, 0), new StageData (8, 0, 0, 1, 12, 0) }),
			new StageItemData (new List<StageData> { new StageData (9, 0, 0, 0, 0, 0), new StageData (10, 1, 5, 0, 0, 0) })
		});
	}

	private static string[] Shown (params tk2dSprite[] sprites)
	{
		return System.Array.ConvertAll (sprites, s => s.collection.spriteNames [s.spriteId]);
	}

	[Fact]
	public void ListSetShowsEachStageByItsState ()
	{
		List<StageItemChild> icons = m_List.m_StageItemChildList;
		Assert.Equal (2, m_List.list.Count);
		// Icons sit at x -0.41, 0 and 0.41 in each row, and the second row starts again at -0.41.
		Assert.Equal (new[] { -0.41f, 0, 0.41f, -0.41f, 0 }, icons.ConvertAll (i => i.transform.localPosition.x));
		// Stage 7 is drawn as two digits, "0" and "7", with all three stars lit; stage 1 with two
		// stars leaves the third dark.
		Assert.Equal (new[] { "level_0", "level_7", "star_small", "star_small", "star_small" }, Shown (icons [1].NumUnit0, icons [1].NumUnit1, icons [1].Star0, icons [1].Star1, icons [1].Star2));
		Assert.Equal (new[] { "star_small", "star_small", "star_small_back" }, Shown (icons [0].Star0, icons [0].Star1, icons [0].Star2));
		// Stage 8 has its fourth field set to 1, which makes it the special icon; its fifth field,
		// 12, is shown as "1" "2".
		Assert.Equal ("StageItemChildSpecial", icons [2].name);
		Assert.Equal (new[] { "level_1", "level_2" }, Shown (icons [2].NumUnit0, icons [2].NumUnit1));
		Assert.Equal ("StageItemChildLock", icons [3].name);
		Assert.Equal (new[] { "star_small_back", "star_small_back", "star_small_back" }, Shown (icons [4].Star0, icons [4].Star1, icons [4].Star2));

		// A second ListSet replaces the rows and icons instead of adding to them.
		m_List.ListSet (new List<StageItemData> { new StageItemData (new List<StageData> { new StageData (1, 1, 0, 0, 0, 0) }) });
		Assert.Equal (1, m_List.list.Count);
		Assert.Single (m_List.m_StageItemChildList);
	}

	[Fact]
	public void TapSelectsUnlockedAndCancelsLocked ()
	{
		List<StageItemChild> tapped = new List<StageItemChild> ();
		EventDispatcher.addEventListener<StageItemChild> ("StageSelectTap", tapped.Add);
		Host.Frame (0.02f);

		// The locked stage 9 icon plays "cancel" and raises no event.
		m_List.m_StageItemChildList [3].Button.Tap ();
		Assert.Empty (tapped);
		Assert.Equal ("cancel", Managers.Sound.GetComponent<AudioSource> ().clip.name);

		m_List.m_StageItemChildList [1].Button.Tap ();
		Assert.Equal (new[] { m_List.m_StageItemChildList [1] }, tapped);
	}

	[Fact]
	public void NextLevelKonchiCountsIconsAcrossRows ()
	{
		// Index 4 counts across rows, so the angel is placed under stage 10 in the second row and
		// not under any other icon.
		m_List.SetNextLevelKonchi (4);
		Assert.Equal ("KonchiAngel", m_List.m_StageItemChildList [4].KonchiAngelClone.transform.GetChild (0).name);
		Assert.Equal (0, m_List.m_StageItemChildList [1].KonchiAngelClone.transform.childCount);
	}
}
