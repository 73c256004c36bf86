// The host's part, which Unity plays in the game: it makes each scene's objects and wires the
// scripts' public fields as the Unity editor would, runs frames, and turns typed commands into the
// player's presses. It adds no game logic.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host {

	public const float FrameTime = 0.02f;
	public static bool quit;
	static SoundManager sound;
	static GameObject[] panels;
	static readonly TextAsset gunUpgradeData = new TextAsset (File.ReadAllText (Path.Combine (AppContext.BaseDirectory, "GunUpgradeData.txt")));

	static Host () {
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.scenes = new (string, Action)[] { ("Splash", Splash), ("MainMenu", () => Gui ()), ("Scene1", Level), ("Scene2", Level) };
		Application.quitting += () => quit = true;
	}

	static void Main () {
		Console.Write (Begin (Engine.scenes [0].name));
		string line;
		while (!quit && (line = Console.ReadLine ()) != null) {
			Console.Write (Command (line));
		}
	}

	/// <summary>
	/// Loads a scene and runs its first frame.
	/// </summary>
	public static string Begin (string scene) {
		quit = false;
		return Command ("load " + scene);
	}

	public static string Command (string line) {
		var words = line.Trim ().Split (' ', 2);
		try {
			switch (words [0]) {
			case "click": Click (words [1]); break;
			case "wait": for (var frames = Math.Round (float.Parse (words [1]) / FrameTime); frames > 1; frames--) Engine.Frame (FrameTime); break;
			case "kill": for (GameObject enemy; (enemy = GameObject.FindGameObjectWithTag ("Enemy")) != null;) Object.Destroy (enemy); break;
			case "hit": GuiManager.instance.PlayerHealth -= float.Parse (words [1]); break;
			case "load": SceneManager.LoadSceneAsync (words [1]); break;
			default: return "commands: click NAME, wait SECONDS, kill, hit N, load NAME\n";
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is NullReferenceException) {
			return "can't do that here: " + line + "\n";
		}
		Engine.Frame (FrameTime);
		return Screen ();
	}

	/// <summary>
	/// Presses a button whose object and parents are active and that is interactable.
	/// </summary>
	public static void Click (string name) {
		var button = Object.FindObjectsOfType<Button> ().FirstOrDefault (found => found.gameObject.name == name && found.interactable);
		if (button == null) {
			Console.WriteLine (name + " can't be pressed");
		} else {
			button.onClick.Invoke ();
		}
	}

	public static string Screen () {
		var scene = SceneManager.GetActiveScene ();
		var music = SoundManager.instance.Gamemusic;
		return $"[{scene.name} #{scene.buildIndex}] shows: {string.Join (", ", panels.Where (panel => panel.activeInHierarchy).Select (panel => panel.name))}\n"
			+ string.Concat (Object.FindObjectsOfType<Text> ().Select (text => $"  {text.gameObject.name}: {text.text}\n"))
			+ string.Concat (Object.FindObjectsOfType<Image> ().Select (bar => $"  {bar.gameObject.name}: {bar.fillAmount:0.00}\n"))
			+ $"  buttons: {string.Join (" ", Object.FindObjectsOfType<Button> ().Where (button => button.interactable).Select (button => button.gameObject.name))}\n"
			+ $"  enemies: {Object.FindObjectsOfType<Transform> ().Count (found => found.gameObject.tag == "Enemy")}\n"
			+ $"  music: {(music.isPlaying ? "playing" : "stopped")} at volume {music.volume}; listener volume {AudioListener.volume}\n";
	}

	static GameObject Make (string name, GameObject parent, bool active = true) {
		var made = new GameObject (name);
		made.transform.SetParent (parent?.transform);
		made.SetActive (active);
		return made;
	}

	static T Make<T> (string name, GameObject parent) where T : Component, new() {
		return Make (name, parent).AddComponent<T> ();
	}

	/// <summary>
	/// Each button also plays the scene's click sound, as the scenes' buttons do.
	/// </summary>
	static Button MakeButton (string name, GameObject parent, Action press) {
		var button = Make<Button> (name, parent);
		button.onClick.AddListener (sound.BSound);
		button.onClick.AddListener (press);
		return button;
	}

	/// <summary>
	/// Buttons named after the script's method that they call, with no argument.
	/// </summary>
	static void MakeButtons (GameObject parent, object script, string methods) {
		foreach (var method in methods.Split (' ')) {
			MakeButton (method, parent, () => script.GetType ().GetMethod (method).Invoke (script, null));
		}
	}

	static void MakeSound (GameObject settings) {
		sound = Make<SoundManager> ("SoundManager", null);
		sound.buttonsound = Make<AudioSource> ("ButtonSound", sound.gameObject);
		sound.Gamemusic = Make<AudioSource> ("GameMusic", sound.gameObject);
		sound.soundOn = MakeButton ("soundOn", settings, sound.SoundON).gameObject;
		sound.soundOff = MakeButton ("soundOff", settings, sound.SoundOFF).gameObject;
		sound.MusicOn = MakeButton ("MusicOn", settings, sound.MusicON).gameObject;
		sound.MusicOff = MakeButton ("MusicOff", settings, sound.MusicOFF).gameObject;
	}

	static void Splash () {
		MakeSound (Make ("Settings", null, false));
		var ui = Make<UiManager> ("UiManager", null);
		ui.StartShowPanel = Make ("StartShowPanel", null, false);
		ui.ClsUiPanels = new ClassUiPanels { PnlLoadingAd = Make ("PnlLoadingAd", null) };
		MakeButtons (ui.ClsUiPanels.PnlLoadingAd, ui, "FncHidePnlAd");
		ui.TxtMoney = Make<Text> ("TxtMoney", ui.StartShowPanel);
		ui.TxtMoney.text = "0";
		MakeButton ("FncIncreaseMoney", ui.StartShowPanel, () => ui.FncIncreaseMoney ("rewarded"));
		panels = new[] { ui.StartShowPanel, ui.ClsUiPanels.PnlLoadingAd };
	}

	/// <summary>
	/// The menu, and the HUD and panels of a level: one GuiManager serves both.
	/// </summary>
	static GuiManager Gui () {
		var uipanel = "Menu Environments Hud Levels1 Levels2 Loading Paused Complete Failed Shop QuitConfirm Unused Settings NeedBetterGun"
			.Split (' ').Select (name => Make (name, null)).ToArray ();
		MakeSound (uipanel [12]);
		var gui = Make<GuiManager> ("GuiManager", null);
		gui.uipanel = uipanel;
		gui.PlayerHealth = 100;
		gui.totalCurrency = Make<Text> ("totalCurrency", null);
		gui.Minimap = Make ("Minimap", null);
		gui.NosufficentCoin = Make ("NosufficentCoin", null);
		MakeButtons (gui.NosufficentCoin, gui, "nosufficientcoinexit");

		MakeButtons (uipanel [0], gui, "Play Setting Quit More Rateus PrivacyPolicy");
		gui.Environment = new[] { Make ("Environment1", uipanel [1]), Make ("Environment2", uipanel [1], false) };
		MakeButton ("EnvPrev", uipanel [1], () => gui.EnvironemtSelect (-1));
		MakeButton ("EnvNext", uipanel [1], () => gui.EnvironemtSelect (1));
		MakeButtons (uipanel [1], gui, "GotoLevelPanel");
		gui.Level1Button = MakeLevelButtons ("Level1Button", uipanel [3], gui);
		gui.Level2Button = MakeLevelButtons ("Level2Button", uipanel [4], gui);

		gui.GunsManager = Make ("GunsManager", null, false);
		gui.DisplayGuns = Enumerable.Range (0, 11).Select (gun => Make ("Gun" + gun, gui.GunsManager, gun == 0)).ToArray ();
		gui.GunsDescription = Enumerable.Range (0, 11).Select (gun => Make ("GunDescription" + gun, gui.GunsManager, gun == 0)).ToArray ();
		var shop = uipanel [9];
		MakeButton ("GunPrev", shop, () => gui.GunSelect (-1));
		MakeButton ("GunNext", shop, () => gui.GunSelect (1));
		gui.Buy = MakeButton ("Buy", shop, gui.GunPurchase).gameObject;
		gui.Select = MakeButton ("Select", shop, gui.EquipGun).gameObject;
		gui.DamageButton = MakeButton ("DamageButton", shop, gui.DamgeUpgrade);
		gui.RangeButton = MakeButton ("RangeButton", shop, gui.RangeUpgrade);
		gui.ForceButton = MakeButton ("ForceButton", shop, gui.ForceUpgrade);
		gui.firerateButton = MakeButton ("firerateButton", shop, gui.FireUpgrade);
		gui.GunPriceText = Make<Text> ("GunPriceText", shop);
		gui.DamageText = Make<Text> ("DamageText", shop);
		gui.ForceText = Make<Text> ("ForceText", shop);
		gui.RangeText = Make<Text> ("RangeText", shop);
		gui.FireRateText = Make<Text> ("FireRateText", shop);
		gui.GunDamgeValue = Make<Image> ("GunDamgeValue", shop);
		gui.GunForceValue = Make<Image> ("GunForceValue", shop);
		gui.GunRangeValue = Make<Image> ("GunRangeValue", shop);
		gui.GunFireRate = Make<Image> ("GunFireRate", shop);
		panels = uipanel.Concat (gui.Environment).Concat (gui.DisplayGuns).Append (gui.NosufficentCoin).ToArray ();
		gui.GunUpgradeData = gunUpgradeData;

		MakeButtons (uipanel [2], gui, "Pause");
		gui.Phealth = Make<Image> ("Phealth", uipanel [2]);
		MakeButtons (uipanel [6], gui, "Resume Restart MainMenu");
		MakeButtons (uipanel [7], gui, "Onnext MainMenu");
		MakeButtons (uipanel [8], gui, "Restart MainMenu");
		MakeButtons (uipanel [10], gui, "YesQuit");
		MakeButtons (uipanel [13], gui, "MainMenu");
		foreach (var panel in new[] { uipanel [10], uipanel [12] }) {
			MakeButton ("Back", panel, () => gui.setuipanel (0));
		}
		return gui;
	}

	static GameObject[] MakeLevelButtons (string name, GameObject panel, GuiManager gui) {
		return Enumerable.Range (1, 10).Select (level => MakeButton (name + level, panel, () => gui.startLevel (level)).gameObject).ToArray ();
	}

	static void Level () {
		var gui = Gui ();
		Object.Destroy (gui.totalCurrency.gameObject);
		var player = Make ("FPS Player", null);
		player.tag = "Player";
		player.AddComponent<WeaponController> ();
		var gun = Make ("Gun", player);
		gun.tag = "gun";
		gun.AddComponent<PlayerWeapons> ();
		var marker = Make ("PlayerMarker", gui.Minimap);
		marker.AddComponent<RectTransform> ().position = new Vector3 (0, 50, 0);
		marker.AddComponent<lookat> ();

		var levelManager = Make<LevelManager> ("LevelManager", null);
		levelManager.LevelTotalTime = 60;
		levelManager.PlayerSpawner = Make ("PlayerSpawner", null, false);
		levelManager.PlayerSpawner.AddComponent<playerspwan> ().spwanpoint = MakePoints (levelManager.PlayerSpawner);
		var enemy = new GameObject ("Enemy") { tag = "Enemy" };
		Engine.Prefab (enemy);
		levelManager.EnemyPool = Enumerable.Range (0, 10).Select (group => {
			var groupObject = Make ("EnemyGroup" + (group + 1), null, false);
			var spawner = groupObject.AddComponent<Wavespawner> ();
			spawner.Wavespwanpoint = MakePoints (groupObject);
			spawner.waves = Enumerable.Range (0, 2 + group / 4).Select (wave => new Wavespawner.Wave {
				name = "Wave" + (wave + 1), Enemy = enemy.transform, count = 1 + group / 3 + wave, rate = 2
			}).ToArray ();
			return groupObject;
		}).ToArray ();
	}

	static Transform[] MakePoints (GameObject parent) {
		return Enumerable.Range (0, 3).Select (point => {
			var made = Make (parent.name + "Point" + point, parent).transform;
			made.position = new Vector3 (10 * point, 0, 20 + point);
			return made;
		}).ToArray ();
	}
}
