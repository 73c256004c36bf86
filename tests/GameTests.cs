using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// One test for each thing the game does, driven as a player drives the example. The engine's
/// state is static, so all tests are in this one class, which xunit runs one test at a time.
/// </summary>
public class GameTests {

	static string Menu (params (string key, int value)[] saved) {
		PlayerPrefs.DeleteAll ();
		foreach (var (key, value) in saved) {
			PlayerPrefs.SetInt (key, value);
		}
		return Host.Begin ("MainMenu");
	}

	static string Run (params string[] commands) {
		return commands.Select (Host.Command).ToArray ().Last ();
	}

	static string StartLevel (string button, int gun = 0) {
		Run (Enumerable.Repeat ("click GunNext", gun).Prepend ("click Play").ToArray ());
		return Run ("click Select", button.StartsWith ("Level2") ? "click EnvNext" : "wait 0", "click GotoLevelPanel", "click " + button, "wait 0");
	}

	/// <summary>
	/// Shoots each wave as it comes, then waits for the level to be completed.
	/// </summary>
	static string Clear (int waves) {
		Run ("wait 8");
		for (int wave = 1; wave < waves; wave++) {
			Run ("kill", "wait 10");
		}
		return Run ("kill", "wait 3");
	}

	static int Saved (string key) {
		return PlayerPrefs.GetInt (key);
	}

	[Fact]
	public void MenuOpensWithChoicesResetAndDefaultsWrittenOnlyWhereMissing () {
		var screen = Menu (("LockedGun3", 1), ("DamageValue3", 750), ("CurrentGunIndex", 4), ("CurrentEnvIndex", 1), ("TotalCurrency", 900));
		Assert.Contains ("[MainMenu #1] shows: Menu\n", screen);
		Assert.Contains ("totalCurrency: 900", screen);
		Assert.Equal ((0, 0), (Saved ("CurrentGunIndex"), Saved ("CurrentEnvIndex")));
		Assert.Equal ((1, 750, 0, 250, 0), (Saved ("LockedGun3"), Saved ("DamageValue3"), Saved ("LockedGun10"), Saved ("FirerateValue10"), Saved ("UpgradeRangeValue10")));
	}

	[Fact]
	public void ShopBrowsesGunsWithPricesLocksAndBarsFromTheData () {
		Menu (("LockedGun3", 1), ("UpgradeDamageValue3", 2), ("UpgradeRangeValue3", 7));
		var screen = Run ("click Play");
		Assert.Contains ("shows: Shop, Gun0\n", screen);
		Assert.Contains ("buttons: GunPrev GunNext Select DamageButton RangeButton ForceButton firerateButton\n", screen);
		Assert.Contains ("GunDamgeValue: 0.20\n  GunForceValue: 0.25\n  GunRangeValue: 0.25", screen);
		screen = Run ("click GunNext");
		Assert.Contains ("GunPriceText: 500\n", screen);
		Assert.Contains ("buttons: GunPrev GunNext Buy\n", screen);
		screen = Run ("click GunNext", "click GunNext");
		Assert.Contains ("buttons: GunPrev GunNext Select DamageButton", screen);
		Assert.Contains ("GunDamgeValue: 0.41\n  GunForceValue: 0.38\n  GunRangeValue: 0.58", screen);
		screen = Run (Enumerable.Repeat ("click GunNext", 9).ToArray ());
		Assert.Contains ("shows: Shop, Gun10\n", screen);
		Assert.Contains ("GunPriceText: 2800\n", screen);
		Run (Enumerable.Repeat ("click GunPrev", 12).ToArray ());
		Assert.Equal (0, Saved ("CurrentGunIndex"));
	}

	[Fact]
	public void BuyingAGunTakesItsPriceOrShowsThePopupWhenCoinsAreShort () {
		Menu (("TotalCurrency", 600));
		Run ("click Play", "click GunNext", "click Buy");
		Assert.Equal ((1, 100), (Saved ("LockedGun1"), Saved ("TotalCurrency")));
		var screen = Run ("click GunNext", "click Buy");
		Assert.Contains ("shows: Shop, Gun2, NosufficentCoin\n", screen);
		Assert.Equal ((0, 100), (Saved ("LockedGun2"), Saved ("TotalCurrency")));
		Assert.Contains ("shows: Shop, Gun2\n", Run ("click nosufficientcoinexit"));
	}

	[Fact]
	public void UpgradesTakeTheirCostRaiseItAndMoveTheBars () {
		Menu (("TotalCurrency", 1000));
		var screen = Run ("click Play", "click DamageButton", "click RangeButton", "click ForceButton", "click firerateButton");
		Assert.Equal (0, Saved ("TotalCurrency"));
		Assert.Equal ((500, 500, 500, 500), (Saved ("DamageValue0"), Saved ("RangeValue0"), Saved ("ForceValue0"), Saved ("FirerateValue0")));
		Assert.Equal ((1, 1, 1, 1), (Saved ("UpgradeDamageValue0"), Saved ("UpgradeRangeValue0"), Saved ("UpgradeForceValue0"), Saved ("UpgradeFirerateValue0")));
		Assert.Contains ("DamageText: 500\n", screen);
		Assert.Contains ("GunDamgeValue: 0.23\n  GunForceValue: 0.28\n  GunRangeValue: 0.28", screen);
		Assert.Contains ("NosufficentCoin", Run ("click DamageButton"));
		screen = Run ("click nosufficientcoinexit", "click firerateButton");
		Assert.Contains ("NosufficentCoin", screen);
		Assert.Equal ((500, 0), (Saved ("FirerateValue0"), Saved ("TotalCurrency")));
		// Gun 0's damage row has eight columns, so the seventh upgrade is the last one sold.
		Menu (("TotalCurrency", 5000), ("UpgradeDamageValue0", 7));
		Assert.Contains ("GunDamgeValue: 0.41\n", Run ("click Play", "click DamageButton"));
		Assert.Equal ((5000, 7), (Saved ("TotalCurrency"), Saved ("UpgradeDamageValue0")));
	}

	[Fact]
	public void EnvironmentsStayInRangeAndOnlyReachedLevelsCanBePressed () {
		Menu (("level1", 2));
		Assert.Contains ("shows: Environments, Environment1\n", Run ("click Play", "click Select", "click EnvPrev"));
		Assert.Equal (0, Saved ("CurrentEnvIndex"));
		var screen = Run ("click GotoLevelPanel");
		Assert.Contains ("shows: Levels1\n", screen);
		Assert.Contains ("buttons: Level1Button1 Level1Button2 Level1Button3\n", screen);
		Host.Begin ("MainMenu");
		Assert.Contains ("shows: Environments, Environment2\n", Run ("click Play", "click Select", "click EnvNext", "click EnvNext"));
		Assert.Equal (1, Saved ("CurrentEnvIndex"));
		screen = Run ("click GotoLevelPanel");
		Assert.Contains ("shows: Levels2\n", screen);
		Assert.Contains ("buttons: Level2Button1\n", screen);
	}

	[Fact]
	public void StartingALevelLoadsItsSceneWithOnlyItsEnemyGroup () {
		Menu (("level2", 9));
		Run ("click Play", "click Select", "click EnvNext", "click GotoLevelPanel");
		Host.Click ("Level2Button7");
		Assert.True (GuiManager.instance.uipanel [5].activeSelf);
		Assert.Contains ("[Scene2 #3]", Run ("wait 0"));
		Assert.Equal (7, Saved ("ActiveLevel"));
		Assert.Equal (new[] { 6 }, Enumerable.Range (0, 10).Where (group => LevelManager.instance.EnemyPool [group].activeSelf));
		Assert.True (LevelManager.instance.PlayerSpawner.activeSelf);
		Host.Begin ("MainMenu");
		Assert.Contains ("shows: Hud\n", StartLevel ("Level2Button5"));
		Assert.False (LevelManager.instance.PlayerSpawner.activeSelf);
	}

	[Fact]
	public void WavesComeOneAfterAnotherAndTheLastCompletesTheLevel () {
		Menu (("level1", 2));
		StartLevel ("Level1Button3");
		var points = LevelManager.instance.EnemyPool [2].GetComponent<Wavespawner> ().Wavespwanpoint.Select (point => point.position);
		Run ("wait 6");
		var enemy = GameObject.FindGameObjectWithTag ("Enemy");
		Assert.Contains (enemy.transform.position, points);
		Assert.Contains ("enemies: 1\n", Run ("wait 10"));
		Assert.Contains ("enemies: 2\n", Run ("kill", "wait 10"));
		var screen = Run ("kill", "wait 3");
		Assert.Contains ("shows: Complete\n", screen);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ((3, 400), (Saved ("level1"), Saved ("TotalCurrency")));
		Assert.Contains ("[Scene1 #2] shows: Hud\n", Run ("click Onnext", "wait 0"));
		Assert.Equal (4, Saved ("ActiveLevel"));
		Host.Begin ("MainMenu");
		StartLevel ("Level1Button1");
		Clear (2);
		Assert.Equal ((3, 400), (Saved ("level1"), Saved ("TotalCurrency")));
		Host.Begin ("MainMenu");
		StartLevel ("Level2Button1");
		Assert.Contains ("shows: Complete\n", Clear (2));
		Assert.Equal ((1, 850), (Saved ("level2"), Saved ("TotalCurrency")));
	}

	[Fact]
	public void TheLevelFailsWhenTimeOrHealthRunsOutAndAPauseStopsTheClock () {
		Menu ();
		StartLevel ("Level1Button1");
		Run ("click Pause", "wait 70");
		Assert.True (LevelManager.instance.levelTimeLeft > 59);
		Assert.Contains ("shows: Hud\n", Run ("click Resume", "wait 59"));
		Assert.Contains ("shows: Failed\n", Run ("wait 2"));
		Assert.Equal (0, Time.timeScale);
		Host.Begin ("MainMenu");
		StartLevel ("Level1Button1");
		var screen = Run ("hit 40");
		Assert.Contains ("Phealth: 0.60\n", screen);
		Assert.Contains ("shows: Failed\n", Run ("hit 60", "wait 1"));
	}

	[Fact]
	public void PausedAndFinishedLevelsLeadWhereTheirButtonsSay () {
		Menu (("level1", 9), ("LockedGun5", 1));
		StartLevel ("Level1Button10", 5);
		Assert.Contains ("shows: Paused\n", Run ("hit 30", "click Pause"));
		Assert.Contains ("shows: Hud\n", Run ("click Resume"));
		Assert.Equal (1, Time.timeScale);
		Assert.Contains ("Phealth: 1.00\n", Run ("click Pause", "click Restart", "wait 0"));
		Assert.Contains ("[MainMenu #1] shows: Menu\n", Run ("click Pause", "click MainMenu", "wait 0"));
		StartLevel ("Level1Button10", 5);
		Clear (4);
		Assert.Contains ("[MainMenu #1] shows: Menu\n", Run ("click Onnext", "wait 0"));
	}

	[Fact]
	public void AWeakGunAboveLevelFiveAsksForABetterOne () {
		Menu (("level1", 9), ("LockedGun4", 1), ("LockedGun5", 1));
		var screen = StartLevel ("Level1Button6", 4);
		Assert.Contains ("shows: NeedBetterGun\n", screen);
		Assert.Contains ("buttons: MainMenu\n", screen);
		Assert.Equal (0, Time.timeScale);
		Host.Begin ("MainMenu");
		Assert.Contains ("shows: Hud\n", StartLevel ("Level1Button6", 5));
	}

	[Fact]
	public void SoundAndMusicToggleAndSetTheVolumes () {
		Menu ();
		var screen = Run ("click Setting");
		Assert.True (SoundManager.instance.buttonsound.isPlaying);
		Assert.Contains ("buttons: soundOn MusicOn Back\n  enemies: 0\n  music: playing at volume 0.25; listener volume 1\n", screen);
		screen = Run ("click soundOn");
		Assert.Equal (1, Saved ("sound"));
		Assert.Contains ("buttons: soundOff MusicOn Back\n  enemies: 0\n  music: playing at volume 0.25; listener volume 0\n", screen);
		screen = Run ("click MusicOn");
		Assert.False (SoundManager.instance.buttonsound.isPlaying);
		Assert.Equal (1, Saved ("music"));
		Assert.Contains ("buttons: soundOff MusicOff Back\n  enemies: 0\n  music: stopped", screen);
		Assert.Contains ("music: playing at volume 0.25; listener volume 1\n", Run ("click soundOff", "click MusicOff"));
		Assert.Equal ((0, 0), (Saved ("sound"), Saved ("music")));
		Assert.Contains ("music: playing at volume 1;", Host.Begin ("Splash"));
	}

	[Fact]
	public void QuitAsksFirstAndTheLinksOpenTheirAddresses () {
		Menu ();
		var output = new StringWriter ();
		var console = Console.Out;
		Console.SetOut (output);
		Run ("click More", "click Rateus", "click PrivacyPolicy");
		Console.SetOut (console);
		var opened = output.ToString ().Split ('\n').Where (line => line.StartsWith ("open https://")).Distinct ();
		Assert.Equal (3, opened.Count ());
		Assert.Contains ("shows: QuitConfirm\n", Run ("click Quit"));
		Assert.False (Host.quit);
		Run ("click YesQuit");
		Assert.True (Host.quit);
	}

	[Fact]
	public void InALevelTheMarkerFacesThePlayerWhoStandsAtASpawnPointWithHisGun () {
		Menu (("level1", 9));
		StartLevel ("Level1Button7");
		var player = GameObject.Find ("FPS Player").transform;
		var spawner = Object.FindObjectsOfType<playerspwan> ().Single ();
		Assert.Contains (player.position, spawner.spwanpoint.Select (point => point.position));
		var marker = Object.FindObjectsOfType<lookat> ().Single ().transform;
		Assert.Equal ((player.position - marker.position).normalized, marker.forward);
		Assert.Equal (GameObject.FindGameObjectWithTag ("gun").GetComponent<PlayerWeapons> (), Object.FindObjectsOfType<WeaponController> ().Single ().Weapon);
	}

	[Fact]
	public void TheSplashShowsItsPanelHidesTheAdPanelAndPaysRewards () {
		PlayerPrefs.DeleteAll ();
		Assert.Contains ("[Splash #0] shows: StartShowPanel, PnlLoadingAd\n", Host.Begin ("Splash"));
		Assert.Contains ("shows: StartShowPanel\n", Run ("click FncHidePnlAd"));
		Assert.Contains ("TxtMoney: 20\n", Run ("click FncIncreaseMoney", "click FncIncreaseMoney"));
	}
}
