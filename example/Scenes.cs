/*
 * The start: does the host's part that the Unity editor plays for the game. It builds the scenes of
 * Global.GameScene (and the file browser's) in code, giving the game's components blank
 * placeholders for their art, sound and skins, and hands them to the engine stand-in, which then
 * runs from the splash (or the browser, with the argument browse) on typed commands.
 */
using System;
using System.IO;
using UnityEngine;
using Global;
using Level;

public static class Scenes
{
	public static void Main(string[] args)
	{
		Directory.SetCurrentDirectory(AppContext.BaseDirectory);
		Register();
		Application.LoadLevel(args.Length > 0 && args[0] == "browse" ? "Browse" : GameScene.Splash.ToString());
		Engine.Run(Console.In);
	}

	public static void Register()
	{
		Engine.Scenes[GameScene.Splash.ToString()] = Splash;
		Engine.Scenes[GameScene.Mainmenu.ToString()] = Mainmenu;
		Engine.Scenes[GameScene.Level.ToString()] = Level;
		Engine.Scenes[GameScene.Finish.ToString()] = Finish;
		Engine.Scenes["Browse"] = Browse;
	}

	private static GUISkin Skin(string name)
	{
		return new GUISkin { name = name };
	}

	private static Texture Texture(string name, int width, int height)
	{
		return new Texture { name = name, width = width, height = height };
	}

	private static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	private static GameObject GameController()
	{
		GameObject gameController = new GameObject("GameController");
		gameController.AddComponent<Context>();
		return gameController;
	}

	private static void Test()
	{
		new GameObject("TestGUI").AddComponent<TestGUI>().testGUISkin = Skin("testGUISkin");
	}

	public static void Splash()
	{
		GameController().AddComponent<BaseLogic>();
		GameObject splash = new GameObject("Splash");
		splash.AddComponent<Splash.SplashGUI>().splash = splash.AddComponent<GUITexture>();
		Test();
	}

	public static void Mainmenu()
	{
		GameObject gameController = GameController();
		gameController.AddComponent<BaseLogic>();
		gameController.AddComponent<MusicController>().music = Clip("menuMusic");
		// The flags are drawn first: the About button's rect holds the German flag's.
		LocalizerGUI localizer = new GameObject("LocalizerGUI").AddComponent<LocalizerGUI>();
		localizer.deFlag = Texture("deFlag", 64, 42);
		localizer.frFlag = Texture("frFlag", 64, 42);
		localizer.itFlag = Texture("itFlag", 64, 42);
		localizer.flagSkin = Skin("flagSkin");
		Mainmenu.MainGUI menu = new GameObject("MainGUI").AddComponent<Mainmenu.MainGUI>();
		menu.menuStartButtonSkin = Skin("menuStartButtonSkin");
		menu.menuSmallButtonSkin = Skin("menuSmallButtonSkin");
		menu.menuAboutBoxSkin = Skin("menuAboutBoxSkin");
		menu.menuAboutLabelSkin = Skin("menuAboutLabelSkin");
		menu.menuWindowSkin = Skin("menuWindowSkin");
		menu.menuWindowExitSkin = Skin("menuWindowExitSkin");
		menu.menuOptionsWindowSkin = Skin("menuOptionsWindowSkin");
		LogoGUI logo = new GameObject("LogoGUI").AddComponent<LogoGUI>();
		logo.gameLogo = Texture("gameLogo", 512, 128);
		logo.ctLogo = Texture("ctLogo", 128, 64);
		Test();
	}

	/// <summary>
	/// A prefab: a box collider of the given size with a renderer, kept out of the scene.
	/// </summary>
	private static GameObject Block(string name, float width, float height)
	{
		GameObject prefab = Engine.Prefab(new GameObject(name));
		prefab.AddComponent<Collider>().size = new Vector3(width, height, 1);
		prefab.AddComponent<Renderer>();
		return prefab;
	}

	private static GameObject Block<T>(string name, float width, float height) where T : BaseController, new()
	{
		GameObject prefab = Block(name, width, height);
		T controller = prefab.AddComponent<T>();
		controller.effectGum = Clip(name + "EffectGum");
		controller.effectRock = Clip(name + "EffectRock");
		return prefab;
	}

	/// <summary>
	/// A player: its mass makes the jump's impulse of 300 lift it about three cells.
	/// </summary>
	private static GameObject PlayerPrefab(string name, string tag, Player player)
	{
		GameObject prefab = Block<PlayerController>(name, 1, 1);
		prefab.tag = tag;
		prefab.GetComponent<PlayerController>().player = player;
		prefab.AddComponent<Rigidbody>().mass = 40;
		return prefab;
	}

	public static void Level()
	{
		GameObject gameController = GameController();
		LevelLogic logic = gameController.AddComponent<LevelLogic>();
		logic.stone = Block("stone", 1, 1);
		logic.grass = Block("grass", 1, 1);
		logic.fire = Block<FireController>("fire", 1, 1);
		logic.water = Block<WaterController>("water", 1, 1);
		logic.thornTop = Block<ThornController>("thornTop", 1, 1);
		logic.thornBottom = Block<ThornController>("thornBottom", 1, 1);
		logic.thornLeft = Block<ThornController>("thornLeft", 1, 1);
		logic.thornRight = Block<ThornController>("thornRight", 1, 1);
		logic.home = Block<HomeController>("home", 2, 2);
		logic.home.GetComponent<Collider>().isTrigger = true;
		logic.catapult = Block<CatapultController>("catapult", 2, 1);
		logic.trigger = Block<TriggerController>("trigger", 2, 1);
		logic.playerGum = PlayerPrefab("playerGum", "p1", Player.Gum);
		logic.playerSteel = PlayerPrefab("playerSteel", "p2", Player.Rock);
		gameController.AddComponent<MusicController>().music = Clip("levelMusic");
		new GameObject("TimerGUI").AddComponent<TimerGUI>().gameTimerLabelSkin = Skin("gameTimerLabelSkin");
		new GameObject("TriesGUI").AddComponent<TriesGUI>().gameTimerLabelSkin = Skin("gameTimerLabelSkin");
		new GameObject("AbortGUI").AddComponent<AbortGUI>().menuSmallButtonSkin = Skin("menuSmallButtonSkin");
		Test();
	}

	public static void Finish()
	{
		GameController().AddComponent<BaseLogic>();
		new GameObject("TriesGUI").AddComponent<TriesGUI>().gameTimerLabelSkin = Skin("gameTimerLabelSkin");
		Test();
	}

	public static void Browse()
	{
		new GameObject("Browser").AddComponent<BrowserGUI>();
	}
}

/// <summary>
/// The file browser's example: a FileBrowser over the folder the program runs in, with its
/// selected file in a label under it.
/// </summary>
public class BrowserGUI : MonoBehaviour
{
	private FileBrowser browser;

	void Start()
	{
		GUISkin skin = new GUISkin { name = "browserSkin" };
		skin.customStyles = new GUIStyle[] { new GUIStyle { name = "Folder" }, new GUIStyle { name = "File" } };
		skin.label.fontSize = 24;
		browser = new FileBrowser(new Rect(0, 0, 600, 600), "Files", skin);
	}

	void OnGUI()
	{
		browser.Draw();
		GUILayout.Label(browser.SelectedFile);
	}
}
