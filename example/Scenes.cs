// The host's part of the scenes: each builder makes a scene's objects in code as the scene file
// would hold them (inspector fields set, prefabs registered), under one root that is woken last,
// as the engine wakes a scene once it is loaded.
using UnityEngine;

public static class Scenes
{
	public static GameObject Obj (string name, GameObject parent)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent == null ? null : parent.transform;
		return go;
	}

	/// <summary>
	/// An inactive root: nothing under it wakes until it is set active.
	/// </summary>
	public static GameObject Root (string name)
	{
		GameObject root = Obj (name, null);
		root.active = false;
		return root;
	}

	/// <summary>
	/// A prefab root, registered under the path when one is given.
	/// </summary>
	public static GameObject Prefab (string name, string path)
	{
		GameObject root = Obj (name, null);
		Host.Prefab (root, path);
		return root;
	}

	public static T Sprite<T> (string name, GameObject parent, params string[] spriteNames) where T : tk2dSprite
	{
		T sprite = Obj (name, parent).AddComponent<T> ();
		sprite.collection = Prefab ("Collection", null).AddComponent<tk2dSpriteCollectionData> ();
		sprite.collection.spriteNames = spriteNames;
		return sprite;
	}

	/// <summary>
	/// A clip of one frame per name; a name other than "" is that frame's event.
	/// </summary>
	public static tk2dSpriteAnimationClip Clip (string name, tk2dSpriteAnimationClip.WrapMode wrapMode, params string[] events)
	{
		tk2dSpriteAnimationClip clip = new tk2dSpriteAnimationClip { name = name, wrapMode = wrapMode, fps = 10 };
		clip.frames = System.Array.ConvertAll (events, e => new tk2dSpriteAnimationFrame { eventInfo = e });
		return clip;
	}

	public static AssetBundleController Loader (string bundleURL)
	{
		GameObject root = Root ("AssetBundleController");
		AssetBundleController loader = root.AddComponent<AssetBundleController> ();
		loader.bundleURL = bundleURL ?? loader.bundleURL;
		root.active = true;
		return loader;
	}

	public static tk2dSprite Logo ()
	{
		GameObject root = Root ("Logo");
		tk2dSprite logo = Sprite<tk2dSprite> ("LogoSprite", root);
		root.AddComponent<LogoController> ().spriteFade = logo.gameObject.AddComponent<SpriteTK2DFade> ();
		root.active = true;
		return logo;
	}

	/// <summary>
	/// The title's Game and Collection buttons, wired to TopController.
	/// </summary>
	public static UIButton[] Title ()
	{
		GameObject root = Root ("Top");
		TopController top = root.AddComponent<TopController> ();
		UIButton[] buttons = new UIButton[2];
		string[] methods = { "GameButtonTap", "CollectionButtonTap" };
		for (int i = 0; i < 2; i++) {
			buttons [i] = Obj (methods [i], root).AddComponent<UIButton> ();
			buttons [i].scriptWithMethodToInvoke = top;
			buttons [i].methodToInvoke = methods [i];
		}
		root.active = true;
		return buttons;
	}

	public static StageListController StageSelect ()
	{
		GameObject root = Root ("StageSelect");
		Obj ("HUD", root).AddComponent<BaseHUD> ();
		StageListController controller = root.AddComponent<StageListController> ();
		controller.list = Obj ("List", root).AddComponent<UIScrollList> ();
		controller.listItem = Prefab ("ListItem", null);
		controller.listItem.AddComponent<UIListItemContainer> ();
		StageItemController item = Obj ("ItemController", controller.listItem).AddComponent<StageItemController> ();
		GameObject angel = Prefab ("KonchiAngel", null);
		item.PrefabStageItemChild = Icon ("StageItemChild", angel);
		item.PrefabStageItemChildLock = Icon ("StageItemChildLock", angel);
		item.PrefabStageItemChildSpecial = Icon ("StageItemChildSpecial", angel);
		root.active = true;
		return controller;
	}

	private static GameObject Icon (string name, GameObject angel)
	{
		GameObject icon = Prefab (name, null);
		StageItemChild child = icon.AddComponent<StageItemChild> ();
		string[] names = { "level_0", "level_1", "level_2", "level_3", "level_4", "level_5", "level_6", "level_7", "level_8", "level_9", "star_small", "star_small_back" };
		tk2dSprite[] sprites = new tk2dSprite[5];
		for (int i = 0; i < 5; i++) {
			sprites [i] = Sprite<tk2dSprite> ("Sprite" + i, icon, names);
		}
		child.NumUnit0 = sprites [0];
		child.NumUnit1 = sprites [1];
		child.Star0 = sprites [2];
		child.Star1 = sprites [3];
		child.Star2 = sprites [4];
		child.Button = icon.AddComponent<UIButton> ();
		child.KonchiAngelClone = Obj ("KonchiAngelClone", icon).AddComponent<GameObjectClone> ();
		child.KonchiAngelClone.prefab = angel;
		return icon;
	}

	/// <summary>
	/// The puzzle scene (grid, controllers and rules); returns the egg piece prefab.
	/// </summary>
	public static Konchi Puzzle ()
	{
		GameObject gridPrefab = Prefab ("Grid", "Puzzle/Grid");
		gridPrefab.AddComponent<Grid> ();
		GameObject root = Root ("Puzzle");
		GameObject grids = Obj ("Grids", root);
		GridsController gridsController = grids.AddComponent<GridsController> ();
		gridsController.Grids = grids;
		gridsController.gridSizeSprite = grids.AddComponent<SimpleSprite> ();
		gridsController.gridSizeSprite.width = gridsController.gridSizeSprite.height = 2.1f;
		gridsController.gridStandardSizeSprite = gridsController.gridSizeSprite;
		GameObject controllers = Obj ("PuzzleController", root);
		controllers.AddComponent<PuzzleController> ();
		controllers.AddComponent<ComboRules> ();
		controllers.AddComponent<PositionRules> ();
		controllers.AddComponent<ScoreController> ();
		root.active = true;

		GameObject piece = Prefab ("Konchi", null);
		Konchi konchi = piece.AddComponent<Konchi> ();
		konchi.chara = Obj ("Chara", piece).transform;
		konchi.chara.gameObject.AddComponent<Animation> ();
		konchi.headSprite = Sprite<tk2dSprite> ("Head", konchi.chara.gameObject);
		konchi.bodySprite = Sprite<tk2dSprite> ("Body", konchi.chara.gameObject);
		konchi.eggSprite = Sprite<tk2dSprite> ("Egg", piece, "soft_01", "hard_01", "stone_01", "stone_02");
		string[] kinds = { "Soft", "Hard", "Stone" };
		tk2dAnimatedSprite[] breaks = new tk2dAnimatedSprite[3];
		for (int i = 0; i < 3; i++) {
			breaks [i] = Sprite<tk2dAnimatedSprite> (kinds [i] + "EggBreak", piece);
			breaks [i].clips = new[] { Clip (kinds [i] + "EggBreak", tk2dSpriteAnimationClip.WrapMode.Once, "BreakStart", "", "BreakEnd", "") };
		}
		konchi.softEggSprite = breaks [0];
		konchi.hardEggSprite = breaks [1];
		konchi.stoneEggSprite = breaks [2];
		konchi.goldSprite = Sprite<tk2dSprite> ("Gold", piece, "goldenball", "bonus_05", "item_05");
		konchi.heartSprite = Sprite<tk2dSprite> ("Heart", piece);
		konchi.selectSprite = Sprite<tk2dAnimatedSprite> ("Select", piece);
		konchi.particleHearts = Obj ("ParticleHearts", piece);
		return konchi;
	}

	/// <summary>
	/// A piece in column i above the grid, set up with the data and listed in play.
	/// </summary>
	public static Konchi Piece (Konchi prefab, int i, int belowKonchiNumber, KonchiData data)
	{
		GridsController grids = GridsController.Instance;
		Vector3 top = grids.GetGridObj (i, grids.ROW_NUMBER + 1).transform.position;
		Konchi konchi = ((GameObject)Object.Instantiate (prefab.gameObject, top + new Vector3 (0, 0.3f, 0), Quaternion.identity)).GetComponent<Konchi> ();
		konchi.I = i;
		konchi.BelowKonchiNumber = belowKonchiNumber;
		konchi.SetData (data);
		ComboRules.Instance.EggList.Add (konchi);
		return konchi;
	}
}
