/*
 * Keeps two audio switches in PlayerPrefs and reflects them in paired on/off icons. A "sound"
 * value of 0, the default when the key is unset, keeps AudioListener at full volume and lets
 * BSound play the click, while 1 mutes everything. A "music" value of 0 plays Gamemusic and 1
 * stops it. Each setter writes its pref and then reapplies it, Start applies both once, and Update
 * sets music volume to 1 in build index 0 and to 0.25 in later scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundManager : MonoBehaviour {

	public static SoundManager instance { get; set; }
	public GameObject soundOn;
	public GameObject soundOff;
	public GameObject MusicOn;
	public GameObject MusicOff;
	public AudioSource buttonsound;
	public AudioSource Gamemusic;
	void Awake()
	{
		instance = this;
	}

	void Start () 
	{

		CheckSoundONOFF ();
		CheckMusicONOFF ();
	}

	void Update()
	{
		if (SceneManager.GetActiveScene ().buildIndex == 0) {
			Gamemusic.volume = 1;
		} else if (SceneManager.GetActiveScene ().buildIndex > 0) {
			Gamemusic.volume = 0.25f;
		}
	}


	public void BSound()
	{
		// The click plays only while "sound" is 0; a value of 1 stops it.
		if (PlayerPrefs.GetInt ("sound") == 0) {
			buttonsound.Play ();
		} else if (PlayerPrefs.GetInt ("sound") == 1) {
			buttonsound.Stop ();
		}
	}

	public void SoundON()
	{
		// Storing 1 sends CheckSoundONOFF into its muting branch.
		PlayerPrefs.SetInt ("sound", 1);
		CheckSoundONOFF();
	}
	public void SoundOFF()
	{
		PlayerPrefs.SetInt ("sound", 0);
		CheckSoundONOFF();
	}
	void CheckSoundONOFF()
	{
		if (PlayerPrefs.GetInt ("sound") == 0) {
			soundOff.SetActive (false);
			soundOn.SetActive (true);
			AudioListener.volume = 1;
		} 
		else 
		{
			soundOff.SetActive (true);
			soundOn.SetActive (false);
			// Muting AudioListener silences all audio, music included, whatever the music setting
			// is.
			AudioListener.volume = 0;
		}

	}
	public void MusicON()
	{
		PlayerPrefs.SetInt ("music", 1);
		CheckMusicONOFF();
	}
	public void MusicOFF()
	{
		PlayerPrefs.SetInt ("music", 0);
		CheckMusicONOFF();
	}
	void CheckMusicONOFF()
	{
		if (PlayerPrefs.GetInt ("music") == 0) {
			// Play restarts the music from the beginning each time this branch runs, including
			// through MusicOFF, which stores 0.
			Gamemusic.Play ();
			MusicOff.SetActive (false);
			MusicOn.SetActive (true);
		} 
		else 
		{
			Gamemusic.Stop ();
			MusicOff.SetActive (true);
			MusicOn.SetActive (false);
		}

	}
}
