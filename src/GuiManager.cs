/*
 * Runs the menu and in-level interface by showing one panel of uipanel at a time, and keeps player
 * progress in PlayerPrefs: currency, chosen environment and gun, highest cleared level per
 * environment, owned guns, and per-gun upgrade prices and counts. In build index 1 it refreshes
 * level buttons, currency and upgrade prices every frame and, while panel 9 is open, the
 * buy/select state and stat bars read from the GunUpgradeData rows; in later scenes it fills the
 * health bar. Other scripts reach it through the static instance, which each Awake overwrites, and
 * scene changes go through the LevelLoad coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Sprites;
using UnityEngine.Advertisements;



public class GuiManager : MonoBehaviour {

	public static GuiManager instance { get; set; }
	//-------------------------- Initillizers -----------------------//

	private int[] GunPrice = { 0, 500, 700, 1000, 1200, 1500, 1800, 2000, 2200, 2400, 2800 };
	/// <summary>
	/// Panels are picked by index through setuipanel: 5 is shown while LevelLoad runs, 6 by Pause,
	/// 7 by Onlevelcomplete, 8 by Onlevelfail, 9 by Play and 13 by LevelManager.
	/// </summary>
	public GameObject[] uipanel;
	/// <summary>
	/// Update compares this with 9 to decide whether the gun shop logic runs each frame.
	/// </summary>
	private int currentpanel;
	public GameObject[] Environment;
	/// <summary>
	/// Kept between 0 and 1 by EnvironemtSelect and mirrored into the CurrentEnvIndex pref, which
	/// the level methods read instead of this field.
	/// </summary>
	private int CurrentEnv;
	public GameObject[] Level1Button;
	public GameObject[] Level2Button;
	public GameObject[] DisplayGuns;
	public GameObject[] GunsDescription;
	/// <summary>
	/// Mirrored into the CurrentGunIndex pref; the upgrade and purchase methods read the pref, not
	/// this field.
	/// </summary>
	private int CurrentGun;
	/// <summary>
	/// Read as a percentage by the health bar (40 fills 0.4), and LevelManager fails the level once
	/// it drops to 0 or below.
	/// </summary>
	public float PlayerHealth;
	private int Activelevel;
	public GameObject Minimap;
	public GameObject GunsManager;
	public GameObject Buy;
	public Text totalCurrency;
	public Text PlayerHealthText;
	public Text GunAmmoText;
	public Text GunPriceText;
	public Image Phealth;
	public GameObject Select;
	public Image GunDamgeValue;
	public Image GunForceValue;
	public Image GunRangeValue;
	public Image GunFireRate;
	public PlayerWeapons Playerweapon;
	public GameObject weapon;
	public Button DamageButton;
	public Button ForceButton;
	public Button RangeButton;
	public Button firerateButton;
	public Text DamageText;
	public Text RangeText;
	public Text ForceText;
	public Text FireRateText;
	/// <summary>
	/// Damage, Force and Range are filled from the data rows by GunDataUpgrade; firerate is not set
	/// here and is used directly as a bar fill.
	/// </summary>
	public float Damage;
	public float Force;
	public float Range;
	public float firerate;
	/// <summary>
	/// Static copies of the selected gun's current stats, so they outlive this component when the
	/// menu scene is unloaded.
	/// </summary>
	public static int FGunDamage;
	public static int FGunForce;
	public static float FGunRange;
	public TextAsset GunUpgradeData;
	/// <summary>
	/// Lines of GunUpgradeData: rows 0 to 10 hold damage values per gun, 11 to 21 force, 22 to 32
	/// range, each a comma-separated list indexed by upgrade count. Filled only in build index 1.
	/// </summary>
	private string[] linesInFile;
	public GameObject NosufficentCoin;

	void Awake(){

		// Pause, Onlevelcomplete and Onlevelfail leave timeScale at 0, so every newly loaded scene
		// starts by restoring normal time here.
		Time.timeScale = 1.0f;
		instance = this;

		if (SceneManager.GetActiveScene().buildIndex == 1) {

			setuipanel (0);

			// Resetting both selections to 0 keeps the prefs in step with CurrentEnv and
			// CurrentGun, which start at 0 on each load of the menu.
			PlayerPrefs.SetInt ("CurrentEnvIndex", 0);
			PlayerPrefs.SetInt ("CurrentGunIndex", 0);
			GunPriceText.text = "0";
			Minimap.SetActive(false);
			CheckLevelButtons ();

		}
		else if (SceneManager.GetActiveScene().buildIndex > 1) {

			setuipanel (2);
			Minimap.SetActive (true);
		}
	}

	// Use this for initialization
	void Start () {
		NosufficentCoin.SetActive (false);

		if (SceneManager.GetActiveScene().buildIndex == 1) {
			// Must happen before Update reaches GunDataUpgrade or the upgrade methods, which index
			// these rows directly.
			linesInFile = GunUpgradeData.text.Split ('\n');
		}

		// Cached once here; Onnext compares this stale copy with 11 after it has already raised
		// the pref.
		Activelevel = PlayerPrefs.GetInt ("ActiveLevel");

		// 11 is total guns count.
		for (int i = 0; i < 11; i++) {

			if (!PlayerPrefs.HasKey ("LockedGun" + i)) {
				PlayerPrefs.SetInt ("LockedGun" + i, 0);
			}
			if (!PlayerPrefs.HasKey ("DamageValue" + i)) {
				PlayerPrefs.SetInt ("DamageValue" + i, 250);
			}
			if (!PlayerPrefs.HasKey ("RangeValue" + i)) {
				PlayerPrefs.SetInt ("RangeValue" + i, 250);
			}
			if (!PlayerPrefs.HasKey ("ForceValue" + i)) {
				PlayerPrefs.SetInt ("ForceValue" + i, 250);
			}
			if (!PlayerPrefs.HasKey ("FirerateValue" + i)) {
				PlayerPrefs.SetInt ("FirerateValue" + i, 250);
			}
			if (!PlayerPrefs.HasKey ("UpgradeDamageValue" + i)) {
				PlayerPrefs.SetInt ("UpgradeDamageValue" + i, 0);
			}
			if (!PlayerPrefs.HasKey ("UpgradeRangeValue" + i)) {
				PlayerPrefs.SetInt ("UpgradeRangeValue" + i, 0);
			}
			if (!PlayerPrefs.HasKey ("UpgradeForceValue" + i)) {
				PlayerPrefs.SetInt ("UpgradeForceValue" + i, 0);
			}
			if (!PlayerPrefs.HasKey ("UpgradeFirerateValue" + i)) {
				PlayerPrefs.SetInt ("UpgradeFirerateValue" + i, 0);
			}

		}
	}

	// Update is called once per frame
	void Update () {

		if (SceneManager.GetActiveScene().buildIndex == 1) {

			// Check for Locked Levels 
			CheckLevelButtons();

			// Currency is read from prefs each frame, so purchases and level rewards show up on
			// the next frame.
			totalCurrency.text = "" + PlayerPrefs.GetInt ("TotalCurrency");

			UpgradeValuesUpgrade ();


		} else if (SceneManager.GetActiveScene().buildIndex > 1) {

			Phealth.fillAmount = PlayerHealth / 100;

		}


		if (SceneManager.GetActiveScene().buildIndex == 1) {

			// While panel 9 is open the shop objects are shown and the buy/select state and stat
			// bars are recomputed every frame; timeScale is also forced back to 1.
			if (currentpanel == 9) {
				GunsManager.gameObject.SetActive (true);

				GunUnlocker ();
				GunDataUpgrade ();
				Time.timeScale = 1.0f;

			} else {
				GunsManager.gameObject.SetActive (false);
			}

		}
	}

	public void nosufficientcoinexit(){

		NosufficentCoin.SetActive (false);

	}

	public void Play()
	{
		setuipanel(9);
	}

	public void GotoLevelPanel()
	{
		// Environment 0 opens panel 3 and environment 1 opens panel 4; any other stored value
		// leaves the panel unchanged.
		if (PlayerPrefs.GetInt ("CurrentEnvIndex") == 0) {
			setuipanel (3);
		} 
		else if (PlayerPrefs.GetInt ("CurrentEnvIndex") == 1) {
			setuipanel (4);
		}

	}

	public void startLevel(int Levelno)
	{
		if (PlayerPrefs.GetInt ("CurrentEnvIndex") == 0) {
			// The scene load finishes in a later frame, so the ActiveLevel written just below is
			// already set when the new scene's Awake reads it.
			StartCoroutine ("LevelLoad", "Scene1");
		} 
		else if (PlayerPrefs.GetInt ("CurrentEnvIndex") == 1) {
			StartCoroutine ("LevelLoad", "Scene2");
		}


		// Levelno is 1-based as far as LevelManager is concerned: level 1 enables EnemyPool[0].
		PlayerPrefs.SetInt ("ActiveLevel", Levelno);
		Debug.Log (PlayerPrefs.GetInt ("ActiveLevel"));
	}

	public void Resume()
	{
		setuipanel (2);
		Time.timeScale = 1.0f;
	}

	public void Pause()
	{
		Time.timeScale = 0;
		setuipanel (6);
	}

	public void Onnext()
	{

		// The pref is raised before any check, so finishing level 10 stores 11 and returns to
		// MainMenu instead of reloading a level scene.
		PlayerPrefs.SetInt ("ActiveLevel", PlayerPrefs.GetInt ("ActiveLevel") + 1);

		if (PlayerPrefs.GetInt ("ActiveLevel") == 11) {
			StartCoroutine ("LevelLoad", "MainMenu");
		}

		else if (PlayerPrefs.GetInt ("CurrentEnvIndex") == 0 && Activelevel < 11) {
			StartCoroutine ("LevelLoad", "Scene1");
		} 
		else if (PlayerPrefs.GetInt ("CurrentEnvIndex") == 1 && Activelevel < 11) {
			StartCoroutine ("LevelLoad", "Scene2");

		}

        

	}

	public void Onlevelcomplete()
	{
		setuipanel (7);
		Time.timeScale = 0;

    // Runs after timeScale is set to 0, which does not affect the PlayerPrefs writes inside.
    UnlockNextLevel ();

	}

	public void Onlevelfail()
	{
        Time.timeScale = 0;
		setuipanel (8);
	}


	void showunityadvddelay(){
	}


	public void Restart()
	{
		// Reloads by the active scene's name, so the same level and the same ActiveLevel pref are
		// played again.
		StartCoroutine (LevelLoad (SceneManager.GetActiveScene().name));
	}

	public void MainMenu()
	{
		StartCoroutine ("LevelLoad", "MainMenu");
	}

	/// <summary>
	/// Turns on the panel at index and turns off every other one; an index outside the array leaves
	/// all panels hidden.
	/// </summary>
	public void setuipanel(int index)
	{
		currentpanel = index;

		for (int i = 0; i<uipanel.Length; i++) {

			if (i== index) {
				uipanel[index].SetActive(true);
			}else{
				uipanel[i].SetActive (false);
			}
		}

	}

	public void Quit()
	{
		setuipanel (10);
	}

	public void YesQuit()
	{
		Application.Quit ();
	}

	public void More()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=ElroDor%20Action%20Free%20Fun%20Games&hl=en");
	}

	public void Setting()
	{

		setuipanel (12);
	}

	public void Rateus()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.elrodor.sniper3d.shooting");
	}

	public void PrivacyPolicy()
	{
		Application.OpenURL ("https://privacy.example/policy");
	}

	/// <summary>
	/// EnvIndex is a step such as +1 or -1. At CurrentEnv 1 a step of +1 clamps back to 1, so the
	/// same object is turned off and then on again.
	/// </summary>
	public void EnvironemtSelect(int EnvIndex)
	{
		Environment [CurrentEnv].SetActive (false);
		CurrentEnv = Mathf.Clamp (CurrentEnv + EnvIndex, 0, 1);
		Environment [CurrentEnv].SetActive (true);

		PlayerPrefs.SetInt ("CurrentEnvIndex", CurrentEnv);

	}

	public void GunSelect(int GunIndex)
	{


		DisplayGuns [CurrentGun].SetActive (false);
		GunsDescription [CurrentGun].SetActive (false);

		// 11 is GunMaxCount if Gun more than 11 then change
		CurrentGun = Mathf.Clamp (CurrentGun + GunIndex, 0, 10);

		DisplayGuns [CurrentGun].SetActive (true);
		GunsDescription [CurrentGun].SetActive (true);

		GunPriceText.text = "" + GunPrice [CurrentGun];
		PlayerPrefs.SetInt ("CurrentGunIndex", CurrentGun);


		Debug.Log ("Current Env index" +PlayerPrefs.GetInt ("CurrentGunIndex"));
	}

	// Change the value for upgrades
	public void DamgeUpgrade()
	{
		// The gun's data row holds one value for each upgrade count, so no upgrade is sold past its
		// last column.
		if (PlayerPrefs.GetInt ("UpgradeDamageValue" + PlayerPrefs.GetInt ("CurrentGunIndex")) >= linesInFile [PlayerPrefs.GetInt ("CurrentGunIndex")].Split (',').Length - 1) {
			return;
		}

		// The cost is the gun's current DamageValue. With a price of 250 and 600 coins, coins drop
		// to 350, the next price becomes 500 and the count becomes 1.
		if (PlayerPrefs.GetInt ("TotalCurrency") >= PlayerPrefs.GetInt ("DamageValue" + PlayerPrefs.GetInt ("CurrentGunIndex"))) {

			PlayerPrefs.SetInt ("TotalCurrency", (PlayerPrefs.GetInt ("TotalCurrency") - PlayerPrefs.GetInt ("DamageValue" + PlayerPrefs.GetInt ("CurrentGunIndex"))));

			PlayerPrefs.SetInt ("DamageValue" + PlayerPrefs.GetInt ("CurrentGunIndex"), PlayerPrefs.GetInt ("DamageValue" + PlayerPrefs.GetInt ("CurrentGunIndex")) + 250);
			PlayerPrefs.SetInt ("UpgradeDamageValue" + PlayerPrefs.GetInt ("CurrentGunIndex"), PlayerPrefs.GetInt ("UpgradeDamageValue" + PlayerPrefs.GetInt ("CurrentGunIndex")) + 1);
		} else {

			NosufficentCoin.SetActive (true);

		}

	}

	public void RangeUpgrade()
	{
		// Range values sit 22 rows after the damage rows; the cap again keeps the count below the
		// row's last index.
		if (PlayerPrefs.GetInt ("UpgradeRangeValue" + PlayerPrefs.GetInt ("CurrentGunIndex")) >= linesInFile [PlayerPrefs.GetInt ("CurrentGunIndex") + 22].Split (',').Length - 1) {
			return;
		}
		if (PlayerPrefs.GetInt ("TotalCurrency") >= PlayerPrefs.GetInt ("RangeValue" + PlayerPrefs.GetInt ("CurrentGunIndex"))) {

			PlayerPrefs.SetInt ("TotalCurrency", (PlayerPrefs.GetInt ("TotalCurrency") - PlayerPrefs.GetInt ("RangeValue" + PlayerPrefs.GetInt ("CurrentGunIndex"))));

			PlayerPrefs.SetInt ("RangeValue" + PlayerPrefs.GetInt ("CurrentGunIndex"), PlayerPrefs.GetInt ("RangeValue" + PlayerPrefs.GetInt ("CurrentGunIndex")) + 250);
			PlayerPrefs.SetInt ("UpgradeRangeValue" + PlayerPrefs.GetInt ("CurrentGunIndex"), PlayerPrefs.GetInt ("UpgradeRangeValue" + PlayerPrefs.GetInt ("CurrentGunIndex")) + 1);
		} else {

			NosufficentCoin.SetActive (true);

		}

	}

	public void ForceUpgrade()
	{
		// Force values sit 11 rows after the damage rows.
		if (PlayerPrefs.GetInt ("UpgradeForceValue" + PlayerPrefs.GetInt ("CurrentGunIndex")) >= linesInFile [PlayerPrefs.GetInt ("CurrentGunIndex") + 11].Split (',').Length - 1) {
			return;
		}
		if (PlayerPrefs.GetInt ("TotalCurrency") >= PlayerPrefs.GetInt ("ForceValue" + PlayerPrefs.GetInt ("CurrentGunIndex"))) {

			PlayerPrefs.SetInt ("TotalCurrency", (PlayerPrefs.GetInt ("TotalCurrency") - PlayerPrefs.GetInt ("ForceValue" + PlayerPrefs.GetInt ("CurrentGunIndex"))));

			PlayerPrefs.SetInt ("ForceValue" + PlayerPrefs.GetInt ("CurrentGunIndex"), PlayerPrefs.GetInt ("ForceValue" + PlayerPrefs.GetInt ("CurrentGunIndex")) + 250);
			PlayerPrefs.SetInt ("UpgradeForceValue" + PlayerPrefs.GetInt ("CurrentGunIndex"), PlayerPrefs.GetInt ("UpgradeForceValue" + PlayerPrefs.GetInt ("CurrentGunIndex")) + 1);
		} else {

			NosufficentCoin.SetActive (true);

		}

	}

	public void FireUpgrade()
	{
		// Uses the same purchase flow on the Firerate keys: pay the current price, raise it by 250
		// and add one to the count.
		if (PlayerPrefs.GetInt ("TotalCurrency") >= PlayerPrefs.GetInt ("FirerateValue" + PlayerPrefs.GetInt ("CurrentGunIndex"))) {

			PlayerPrefs.SetInt ("TotalCurrency", (PlayerPrefs.GetInt ("TotalCurrency") - PlayerPrefs.GetInt ("FirerateValue" + PlayerPrefs.GetInt ("CurrentGunIndex"))));

			PlayerPrefs.SetInt ("FirerateValue" + PlayerPrefs.GetInt ("CurrentGunIndex"), PlayerPrefs.GetInt ("FirerateValue" + PlayerPrefs.GetInt ("CurrentGunIndex")) + 250);
			PlayerPrefs.SetInt ("UpgradeFirerateValue" + PlayerPrefs.GetInt ("CurrentGunIndex"), PlayerPrefs.GetInt ("UpgradeFirerateValue" + PlayerPrefs.GetInt ("CurrentGunIndex")) + 1);
		} else {

			NosufficentCoin.SetActive (true);

		}

	}

	/// <summary>
	/// Shows the next upgrade price for each stat of the selected gun, not the stat values
	/// themselves.
	/// </summary>
	public void UpgradeValuesUpgrade()
	{

		DamageText.text = "" + PlayerPrefs.GetInt ("DamageValue" + PlayerPrefs.GetInt ("CurrentGunIndex"));
		ForceText.text = "" + PlayerPrefs.GetInt ("ForceValue" + PlayerPrefs.GetInt ("CurrentGunIndex"));
		RangeText.text = "" + PlayerPrefs.GetInt ("RangeValue" + PlayerPrefs.GetInt ("CurrentGunIndex"));
		FireRateText.text = "" + PlayerPrefs.GetInt ("FirerateValue" + PlayerPrefs.GetInt ("CurrentGunIndex"));

	}

	public void GunUnlocker()
	{

		// A gun counts as owned when its lock flag is above 0 (GunPurchase stores 1) or when it is
		// gun 0; owned guns show Select and enable the four upgrade buttons.
		if (PlayerPrefs.GetInt ("LockedGun" + PlayerPrefs.GetInt ("CurrentGunIndex")) > 0 || PlayerPrefs.GetInt ("CurrentGunIndex") == 0) {

			Buy.gameObject.SetActive (false);
			Select.gameObject.SetActive (true);
			DamageButton.interactable = true;
			RangeButton.interactable = true;
			ForceButton.interactable = true;
			firerateButton.interactable = true;

		} else {


			Buy.gameObject.SetActive (true);
			Select.gameObject.SetActive (false);
			DamageButton.interactable = false;
			RangeButton.interactable = false;
			ForceButton.interactable = false;
			firerateButton.interactable = false;

		}

	}

	public void GunPurchase ()
	{

		// Pays the price listed in GunPrice for the selected index; GunUnlocker sees the new flag
		// on the next frame and swaps Buy for Select.
		if (PlayerPrefs.GetInt ("TotalCurrency") >= GunPrice [PlayerPrefs.GetInt ("CurrentGunIndex")]) {
			
			PlayerPrefs.SetInt ("LockedGun" + PlayerPrefs.GetInt ("CurrentGunIndex"), 1);

			PlayerPrefs.SetInt ("TotalCurrency", PlayerPrefs.GetInt ("TotalCurrency") - GunPrice [PlayerPrefs.GetInt ("CurrentGunIndex")]);
		} else {

			NosufficentCoin.SetActive (true);

		}

	}

	public void EquipGun()
	{
		setuipanel (1);
	}

	IEnumerator LevelLoad(string sceneName)
	{

		AsyncOperation async = 	SceneManager.LoadSceneAsync (sceneName);
		// The loading panel is shown as soon as the load starts, on the first step of the
		// coroutine.
		setuipanel(5);

		while (!async.isDone) {
			// Unity reports load progress from 0 to 0.9 before activation, so dividing by 0.9 maps
			// it onto 0 to 1.
			float progress = Mathf.Clamp01 (async.progress / 0.9f);

			yield return null;
		}
	}

	public void UnlockNextLevel()
	{

		if (PlayerPrefs.GetInt ("CurrentEnvIndex") == 0) {


			// level1 holds the highest cleared level of environment 0. Only clearing the next
			// uncleared one advances it and pays 400: with level1 at 2, finishing level 3 sets it
			// to 3, while replaying level 2 pays nothing.
			if (PlayerPrefs.GetInt ("ActiveLevel") == PlayerPrefs.GetInt ("level1") + 1) {
				PlayerPrefs.SetInt ("level1", PlayerPrefs.GetInt ("level1") + 1);
				PlayerPrefs.SetInt ("TotalCurrency", PlayerPrefs.GetInt ("TotalCurrency") + 400);
			}

		} else if(PlayerPrefs.GetInt ("CurrentEnvIndex") == 1){


			// Same rule for environment 1, with a reward of 450.
			if (PlayerPrefs.GetInt ("ActiveLevel") == PlayerPrefs.GetInt ("level2") + 1) {
				PlayerPrefs.SetInt ("level2", PlayerPrefs.GetInt ("level2") + 1);
				PlayerPrefs.SetInt ("TotalCurrency", PlayerPrefs.GetInt ("TotalCurrency") + 450);
			}
		}


	}

	public void CheckLevelButtons()
	{
		if (PlayerPrefs.GetInt ("CurrentEnvIndex") == 0) {
			for (int i = 0; i < Level1Button.Length; i++) {

				// Button i is enabled when i is at most the cleared count: with level1 at 0 only
				// button 0 is playable, with level1 at 3 buttons 0 to 3 are.
				if (i <= PlayerPrefs.GetInt ("level1")) {

					Level1Button [i].GetComponent<Button> ().interactable = true;
				} else {
					Level1Button [i].GetComponent<Button> ().interactable = false;
				}
			}
		} else if (PlayerPrefs.GetInt ("CurrentEnvIndex") == 1) {
			for (int i = 0; i < Level2Button.Length; i++) {

				if (i <= PlayerPrefs.GetInt ("level2")) {

					Level2Button [i].GetComponent<Button> ().interactable = true;
				} else {
					Level2Button [i].GetComponent<Button> ().interactable = false;
				}
			}
		}

	}

	public void GunDataUpgrade()
	{
		// Each row is split into values indexed by upgrade count. For gun 2 the damage comes from
		// row 2, force from row 13 and range from row 24.
		string[] damageValues = linesInFile[PlayerPrefs.GetInt ("CurrentGunIndex")].Split( ',');
		string[] forceValues = linesInFile[PlayerPrefs.GetInt ("CurrentGunIndex") + 11].Split( ',');
		string[] rangeValues = linesInFile[PlayerPrefs.GetInt ("CurrentGunIndex") + 22].Split( ',');

		// The stored upgrade count picks the value, so gun 2 with one damage upgrade reads index 1
		// of row 2. int.Parse throws if that entry is not a whole number.
		Damage = int.Parse( damageValues [PlayerPrefs.GetInt ("UpgradeDamageValue" + PlayerPrefs.GetInt ("CurrentGunIndex"))]);
		Force =  int.Parse(forceValues [PlayerPrefs.GetInt ("UpgradeForceValue" + PlayerPrefs.GetInt ("CurrentGunIndex"))]);
		Range = int.Parse(rangeValues [PlayerPrefs.GetInt ("UpgradeRangeValue" + PlayerPrefs.GetInt ("CurrentGunIndex"))]);

		FGunDamage = int.Parse (damageValues [PlayerPrefs.GetInt ("UpgradeDamageValue" + PlayerPrefs.GetInt ("CurrentGunIndex"))]);
		FGunForce = int.Parse (forceValues[PlayerPrefs.GetInt ("UpgradeForceValue" + PlayerPrefs.GetInt ("CurrentGunIndex"))]);
		FGunRange = float.Parse (rangeValues [PlayerPrefs.GetInt ("UpgradeRangeValue" + PlayerPrefs.GetInt ("CurrentGunIndex"))]);

		// Bars are scaled by fixed maxima: damage 100, force 1200, range 2000, so a range of 1000
		// fills half its bar.
		GunDamgeValue.fillAmount = Damage / 100;
		GunForceValue.fillAmount = Force / 1200;
		GunRangeValue.fillAmount = Range / 2000;
		GunFireRate.fillAmount = firerate;

	}
}
