// The host's part of the scenes: each builder makes a scene's objects in code as the scene file
// would hold them (inspector fields set, prefabs registered) under an inactive root that is set
// active last, as the engine wakes a scene once it is loaded.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// With a null parent the object sits at the top of the hierarchy.
	/// </summary>
	public static GameObject Obj (string name, GameObject parent)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent == null ? null : parent.transform;
		return go;
	}

	/// <summary>
	/// Made inactive so the components each builder adds don't wake until the builder sets the root
	/// active as its last scene step.
	/// </summary>
	public static GameObject Root (string name)
	{
		GameObject root = Obj (name, null);
		root.active = false;
		return root;
	}

	public static GameObject Prefab (string name, string path)
	{
		GameObject root = Obj (name, null);
		Host.Prefab (root, path);
		return root;
	}

	public static T Sprite<T> (string name, GameObject parent, params string[] spriteNames) where T : tk2dSprite
	{
		T sprite = Obj (name, parent).AddComponent<T> ();
		// Every sprite gets its own collection object, and a sprite's spriteId indexes that
		// collection's name list.
		sprite.collection = Prefab ("Collection", null).AddComponent<tk2dSpriteCollectionData> ();
		sprite.collection.spriteNames = spriteNames;
		return sprite;
	}

	// One frame per event name; "" is a frame without an event.
	public static tk2dSpriteAnimationClip Clip (string name, tk2dSpriteAnimationClip.WrapMode wrapMode, params string[] events)
	{
		// At fps 10 each frame lasts 0.1 s, so a four-event clip spans 0.4 s.
		tk2dSpriteAnimationFrame[] frames = System.Array.ConvertAll (events, e => new tk2dSpriteAnimationFrame { eventInfo = e });
		return new tk2dSpriteAnimationClip { name = name, wrapMode = wrapMode, fps = 10, frames = frames };
	}

	public static AssetBundleController Loader (string bundleURL)
	{
		GameObject root = Root ("AssetBundleController");
		AssetBundleController loader = root.AddComponent<AssetBundleController> ();
		// ?? keeps the field's initial URL for a null argument, so Loader(null) reads from
		// bundleURL's default.
		loader.bundleURL = bundleURL ?? loader.bundleURL;
		root.active = true;
		return loader;
	}

	public static tk2dSprite Logo ()
	{
		GameObject root = Root ("Logo");
		tk2dSprite logo = Sprite<tk2dSprite> ("LogoSprite", root);
		// SpriteTK2DFade finds its tk2dSprite on its own object in Awake, so it is added to the
		// logo's object, which already has the sprite.
		root.AddComponent<LogoController> ().spriteFade = logo.gameObject.AddComponent<SpriteTK2DFade> ();
		root.active = true;
		return logo;
	}

	// The Game and Collection buttons, wired to TopController.
	public static UIButton[] Title ()
	{
		GameObject root = Root ("Top");
		TopController top = root.AddComponent<TopController> ();
		string[] methods = { "GameButtonTap", "CollectionButtonTap" };
		UIButton[] buttons = System.Array.ConvertAll (methods, m => Obj (m, root).AddComponent<UIButton> ());
		// Index 0 is the Game button and 1 the Collection button, in the order of methods; Program
		// taps index 0.
		for (int i = 0; i < 2; i++) {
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
		// The item prefab stays outside root and carries the container and the item controller
		// that holds the three icon prefabs.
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
		// Indices 0 to 9 hold the digit names level_0 to level_9 and 10 and 11 the two star names,
		// so each of the five sprites can show a digit or a star by spriteId.
		string[] names = new string[12];
		for (int i = 0; i < 10; i++) {
			names [i] = "level_" + i;
		}
		names [10] = "star_small";
		names [11] = "star_small_back";
		child.NumUnit0 = Sprite<tk2dSprite> ("NumUnit0", icon, names);
		child.NumUnit1 = Sprite<tk2dSprite> ("NumUnit1", icon, names);
		child.Star0 = Sprite<tk2dSprite> ("Star0", icon, names);
		child.Star1 = Sprite<tk2dSprite> ("Star1", icon, names);
		child.Star2 = Sprite<tk2dSprite> ("Star2", icon, names);
		child.Button = icon.AddComponent<UIButton> ();
		// Each icon carries a clone point whose prefab is the one angel object shared by all three
		// icon prefabs.
		child.KonchiAngelClone = Obj ("KonchiAngelClone", icon).AddComponent<GameObjectClone> ();
		child.KonchiAngelClone.prefab = angel;
		return icon;
	}

	// The puzzle scene (grid, controllers and rules); returns the egg piece prefab.
	public static Konchi Puzzle ()
	{
		Prefab ("Grid", "Puzzle/Grid").AddComponent<Grid> ();
		GameObject root = Root ("Puzzle");
		// Grids is built before the controllers because PositionRules.Awake reads
		// GridsController.Instance.COL_NUMBER to size its column counts.
		GridsController grids = Obj ("Grids", root).AddComponent<GridsController> ();
		grids.Grids = grids.gameObject;
		// One sprite serves as both the grid size and the standard grid size, 2.1 by 2.1.
		grids.gridSizeSprite = grids.gridStandardSizeSprite = grids.gameObject.AddComponent<SimpleSprite> ();
		grids.gridSizeSprite.width = grids.gridSizeSprite.height = 2.1f;
		GameObject controllers = Obj ("PuzzleController", root);
		controllers.AddComponent<PuzzleController> ();
		controllers.AddComponent<ComboRules> ();
		controllers.AddComponent<PositionRules> ();
		controllers.AddComponent<ScoreController> ();
		root.active = true;

		// The piece prefab is made after the root wakes and sits outside it; copies become pieces
		// in play only through Piece.
		GameObject piece = Prefab ("Konchi", null);
		Konchi konchi = piece.AddComponent<Konchi> ();
		konchi.chara = Obj ("Chara", piece).transform;
		konchi.chara.gameObject.AddComponent<Animation> ();
		konchi.headSprite = Sprite<tk2dSprite> ("Head", konchi.chara.gameObject);
		konchi.bodySprite = Sprite<tk2dSprite> ("Body", konchi.chara.gameObject);
		// The egg sprite's spriteId picks from these four names in order, starting at 0 with
		// soft_01.
		konchi.eggSprite = Sprite<tk2dSprite> ("Egg", piece, "soft_01", "hard_01", "stone_01", "stone_02");
		konchi.softEggSprite = BreakSprite ("SoftEggBreak", piece);
		konchi.hardEggSprite = BreakSprite ("HardEggBreak", piece);
		konchi.stoneEggSprite = BreakSprite ("StoneEggBreak", piece);
		konchi.goldSprite = Sprite<tk2dSprite> ("Gold", piece, "goldenball", "bonus_05", "item_05");
		konchi.heartSprite = Sprite<tk2dSprite> ("Heart", piece);
		konchi.selectSprite = Sprite<tk2dAnimatedSprite> ("Select", piece);
		konchi.particleHearts = Obj ("ParticleHearts", piece);
		return konchi;
	}

	private static tk2dAnimatedSprite BreakSprite (string clip, GameObject piece)
	{
		tk2dAnimatedSprite sprite = Sprite<tk2dAnimatedSprite> (clip, piece);
		// A single Once clip of four frames: BreakStart on frame 0 and BreakEnd on frame 2, each
		// frame 0.1 s at fps 10.
		sprite.clips = new[] { Clip (clip, tk2dSpriteAnimationClip.WrapMode.Once, "BreakStart", "", "BreakEnd", "") };
		return sprite;
	}

	// A piece in column i above the grid, set up with the data and listed in play.
	public static Konchi Piece (Konchi prefab, int i, int belowKonchiNumber, KonchiData data)
	{
		// Starts from the cell at row ROW_NUMBER + 1 of column i and then lifts the copy 0.3 above
		// it.
		Vector3 top = GridsController.Instance.GetGridObj (i, GridsController.Instance.ROW_NUMBER + 1).transform.position;
		Konchi konchi = ((GameObject)Object.Instantiate (prefab.gameObject, top + new Vector3 (0, 0.3f, 0), Quaternion.identity)).GetComponent<Konchi> ();
		konchi.I = i;
		konchi.BelowKonchiNumber = belowKonchiNumber;
		konchi.SetData (data);
		// Pieces are added to EggList here because making the copy doesn't list it.
		ComboRules.Instance.EggList.Add (konchi);
		return konchi;
	}
}
