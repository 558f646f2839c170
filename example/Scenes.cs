/*
 * The objects that the game's scenes would hold, built in code from the game's scripts: the menu
 * with its customizer and preview level, and a game level with its camera and players.
 */
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Creates a named object, parents it and adds T. The new object sits at the world origin and
	/// the parent setter keeps that world position, so a child starts at the origin, not at its
	/// parent. Adding T to the active object runs its Awake at once, so singletons such as
	/// OutfitManager.instance are set when Add returns, and a [RequireComponent] type gets its
	/// required parts first.
	/// </summary>
	public static T Add<T>(string name, Transform parent = null) where T : Component
	{
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent;
		return obj.AddComponent<T>();
	}
}

public class MenuScene
{
	public OutfitManager outfits;
	public CharacterCustomizer customizer;
	public Level preview;
	public LevelManager levelManager;
	public AdScreen adScreen;
	public MenuRibbonGroup ribbons;
	public GameOverScreen gameOver;
	public CreditsPanel credits;
	public GetMobileButton mobileButton;
	public HoverTutorial hoverTutorial;
	public DisableOnIOS disableOnIOS;

	public MenuScene()
	{
		// Each list has two entries, so GetPlayerStartOutfit picks 0 or 1 for each part, and 0 and
		// 1 are the only ids CharacterOutfit can look up.
		outfits = Scenes.Add<OutfitManager>("Outfits");
		outfits.skins = new Texture[] { new Texture(64, 64), new Texture(64, 64) };
		outfits.upperTextures = new Texture[] { new Texture(64, 64), new Texture(64, 64) };
		outfits.lowerTextures = new Texture[] { new Texture(64, 64), new Texture(64, 64) };
		// These items stay in the scene at the root; CharacterOutfit.Wear puts Instantiate copies
		// of them under a head.
		outfits.headPieces = new GameObject[] { new GameObject("Hat"), new GameObject("Crown") };
		outfits.faceProps = new GameObject[] { new GameObject("Glasses"), new GameObject("Moustache") };

		customizer = Scenes.Add<CharacterCustomizer>("Customizer");
		customizer.viewCamera = Scenes.Add<Camera>("View camera");
		customizer.itemLists = new GameObject[] { new GameObject("Skin list"), new GameObject("Head list") };
		customizer.characterPrefabs = new CharacterOutfit[] { Prefab("Player 0"), Prefab("Player 1") };

		preview = Scenes.Add<Level>("Preview level");
		Scenes.Add<Camera>("Camera A", preview.transform).transform.position = new Vector3(0f, 2f, -6f);
		Scenes.Add<Camera>("Camera B", preview.transform).transform.position = new Vector3(4f, 3f, -6f);
		// Spawn points go at x = -2, 0, 2 and 4. The one at 0 is AI and the other three are
		// Player.
		foreach (float x in new float[] { -2f, 0f, 2f, 4f })
		{
			Spawnpoint point = Scenes.Add<Spawnpoint>("Spawn", preview.transform);
			point.spawnType = x == 0f ? Spawnpoint.SpawnType.AI : Spawnpoint.SpawnType.Player;
			point.transform.position = new Vector3(x, 0f, 0f);
		}

		levelManager = Scenes.Add<LevelManager>("Level manager");
		adScreen = Scenes.Add<AdScreen>("Ad screen");
		ribbons = Scenes.Add<MenuRibbonGroup>("Game over");
		ribbons.state = MenuRibbonGroup.State.Closed;
		gameOver = ribbons.gameObject.AddComponent<GameOverScreen>();
		gameOver.scoreView = Ribbon("Score", ribbons.transform);
		gameOver.buttonsView = Ribbon("Buttons", ribbons.transform);

		credits = Scenes.Add<CreditsPanel>("Credits");
		mobileButton = Scenes.Add<GetMobileButton>("Get mobile");
		mobileButton.url = "https://example.com/mobile";
		hoverTutorial = Scenes.Add<HoverTutorial>("Hover tutorial");
		hoverTutorial.gameObject.AddComponent<UnityEngine.UI.Button>();
		hoverTutorial.tutorialObject = new GameObject("Tutorial");
		disableOnIOS = Scenes.Add<DisableOnIOS>("Android only");
		disableOnIOS.android = true;
	}

	/// <summary>
	/// Builds a character template with its head 1.6 above the root, where Wear places worn items,
	/// and three renderers for skin, torso and legs. It is deactivated so PlayerLoop never starts
	/// its scripts. Instantiate copies activeSelf too, so a copy stays inactive until
	/// SetActive(true).
	/// </summary>
	static CharacterOutfit Prefab(string name)
	{
		CharacterOutfit outfit = Scenes.Add<CharacterOutfit>(name);
		outfit.character = outfit.gameObject.AddComponent<Character>();
		outfit.character.head = new GameObject("Head").transform;
		outfit.character.head.parent = outfit.transform;
		outfit.character.head.localPosition = new Vector3(0f, 1.6f, 0f);
		outfit.skinRenderer = Scenes.Add<MeshRenderer>("Body", outfit.transform);
		outfit.upperRenderer = Scenes.Add<MeshRenderer>("Torso", outfit.transform);
		outfit.lowerRenderer = Scenes.Add<MeshRenderer>("Legs", outfit.transform);
		outfit.gameObject.SetActive(false);
		return outfit;
	}

	/// <summary>
	/// The child panel gives MenuRibbon.LateUpdate an object to show while the ribbon is open and
	/// hide while it is closed.
	/// </summary>
	static MenuRibbon Ribbon(string name, Transform parent)
	{
		MenuRibbon ribbon = Scenes.Add<MenuRibbon>(name, parent);
		new GameObject(name + " panel").transform.parent = ribbon.transform;
		return ribbon;
	}
}

public class GameScene
{
	public Level level;
	public Camera mainCamera;
	public AudioSource ambient;
	public GameManager game;

	public GameScene()
	{
		level = Scenes.Add<Level>("Level");
		level.cameraBounds = new Level.CameraBounds();
		level.baseMaterial = new Material();
		level.baseMaterial.mainTexture = new Texture(32, 32);
		ambient = level.gameObject.AddComponent<AudioSource>();
		ambient.clip = new AudioClip();

		mainCamera = Scenes.Add<Camera>("Main camera");
		// Camera.main looks for an active object with this tag and an enabled Camera.
		mainCamera.gameObject.tag = "MainCamera";

		game = Scenes.Add<GameManager>("Game manager");
		// With players at x = -1 and 1, GameManager's average position is (0, 0, 2), and each
		// Update writes a largest distance of 2 to Level.Current.
		game.players = new Transform[] { new GameObject("Player 1").transform, new GameObject("Player 2").transform };
		game.players[0].position = new Vector3(-1f, 0f, 2f);
		game.players[1].position = new Vector3(1f, 0f, 2f);
	}
}
