/*
 * Holds game-wide state in static fields that the menu, level and score scripts read and write,
 * and boots the game. Start restores money, music, record, level and rating from PlayerPrefs,
 * keeps this object alive across scene loads, sets screen and frame-rate options, then after three
 * seconds loads MainMenu. MusicOff and MusicOn persist the music flag after their sender has
 * changed it. Pitch and PitchAdd reset or raise this object's AudioSource pitch, and GameEnd
 * returns to the menu after two seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Controller : MonoBehaviour
{
	[System.NonSerialized]
	public static bool playerCrashed;
	
	[System.NonSerialized]
	public static bool fuel = true;
	
	[System.NonSerialized]
	public static bool isPaused;
	
	[System.NonSerialized]
	public static bool canPlay;
	
	[System.NonSerialized]
	public static bool lowFuel;
	
	[System.NonSerialized]
	public static bool isJumping;
	
	[System.NonSerialized]
	public static bool isCrouch;
	
	[System.NonSerialized]
	public static bool magnet;
	
	[System.NonSerialized]
	public static int times = 1;
	
	[System.NonSerialized]
	public static float maxSpeed = 100f;
	
	[System.NonSerialized]
	public static bool showButtons = true;
	
	[System.NonSerialized]
	public static int ad = 1;
	
	[System.NonSerialized]
	public static int player = 1;
	
	[System.NonSerialized]
	public static int location = 1;
	
	/// <summary>
	/// Current level, counted from 1; Start turns a saved 0 into 1, and the score screen raises it
	/// when the target is met.
	/// </summary>
	[System.NonSerialized]
	public static int level = 1;
	
	/// <summary>
	/// Score a run must reach to clear the level, set per level by Loading_Info_Objective, e.g.
	/// 4000 on level 1.
	/// </summary>
	[System.NonSerialized]
	public static float objective = 10;
	
	[System.NonSerialized]
	public static bool canShowButtons = true;
	
	[System.NonSerialized]
	public static int location02Price = 10000;
	
	[System.NonSerialized]
	public static int location03Price = 20000;
	
	[System.NonSerialized]
	public static int location04Price = 30000;
	
	[System.NonSerialized]
	public static int player01 = 1;
	
	[System.NonSerialized]
	public static int player02 = 1;
	
	[System.NonSerialized]
	public static int player02Price = 10000;
	
	[System.NonSerialized]
	public static int player03Price = 20000;
	
	[System.NonSerialized]
	public static int player04Price = 30000;
	
	[System.NonSerialized]
	public static int player05Price = 40000;
	
	[System.NonSerialized]
	public static int player06Price = 50000;
	
	[System.NonSerialized]
	public static int volume = 5;
	
	[System.NonSerialized]
	public static float levelPositionY;
	
	[System.NonSerialized]
	public static float levelPositionZ;
	
	[System.NonSerialized]
	public static int location02;
	
	[System.NonSerialized]
	public static int location03;
	
	[System.NonSerialized]
	public static int location04;
	
	[System.NonSerialized]
	public static float distance;
	
	[System.NonSerialized]
	public static int money;
	
	[System.NonSerialized]
	public static float turboMoney;
	
	[System.NonSerialized]
	public static int total;
	
	[System.NonSerialized]
	public static int record;
	
	[System.NonSerialized]
	public static int totalMoney;
	
	/// <summary>
	/// Music switch saved under the Music key: 0 is on, 1 is off, as Config_Button_Music toggles
	/// it.
	/// </summary>
	[System.NonSerialized]
	public static int music;
	
	[System.NonSerialized]
	public static bool mouse;
	
	/// <summary>
	/// True while the exit question is shown; Selection_Button_Play ignores taps then.
	/// </summary>
	[System.NonSerialized]
	public static bool question;
	
	[System.NonSerialized]
	public static string crossPromotionTxt = "https://play.google.com/store/apps/details?id=com.welrotra.pepiskate3d&hl=pt_BR";
	
	[System.NonSerialized]
	public static bool canLoadFrame = true;
	
	[System.NonSerialized]
	public static bool showingQuestion;
	
	[System.NonSerialized]
	public static int Rate = 1;
	
	public IEnumerator Start ()
	{
		totalMoney = PlayerPrefs.GetInt ("TotalMoney");
		music = PlayerPrefs.GetInt ("Music");
		record = PlayerPrefs.GetInt ("Record");
		level = PlayerPrefs.GetInt ("Level");
		// GetInt returns 0 for a key that was never saved, so a first run starts on level 1.
		if (level == 0) level = 1;
		// Survives scene loads so MusicOn, MusicOff and the pitch methods still find this object
		// and its AudioSource in later scenes.
		DontDestroyOnLoad(transform.gameObject);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Screen.SetResolution(480,800, true);
		Application.targetFrameRate = 800;
		record = PlayerPrefs.GetInt ("Record");
		Rate = PlayerPrefs.GetInt("Rate");
		yield return new WaitForSeconds (3f);
		Application.LoadLevel ("MainMenu");
	}
	
	public void Pitch (){
		((AudioSource)GetComponent(typeof(AudioSource))).pitch = 1f;
	}
	
	/// <summary>
	/// Adds 0.002 per call with no cap; 250 calls take pitch from 1.0 to 1.5.
	/// </summary>
	public void PitchAdd (){
		((AudioSource)GetComponent(typeof(AudioSource))).pitch = ((AudioSource)GetComponent(typeof(AudioSource))).pitch + 0.002F;
	}
	
	/// <summary>
	/// Sent by the config screen's music button: stops or plays this object's music and saves Music.
	/// </summary>
	public void MusicOff (){
		audio.Stop();
		PlayerPrefs.SetInt("Music", music);
	}
	
	public void MusicOn (){
		audio.Play();
		PlayerPrefs.SetInt("Music", music);
	}
	
	// The 'IEnumerator' and 'yield' statements are part of a Unity concept called Coroutines,
	// which allow you to spread tasks across several frames.
	// You can read about them in the Unity documentation.
	public IEnumerator GameEnd ()
	{
		// Must be started as a coroutine; called as a plain method, the iterator body never runs.
		yield return new WaitForSeconds (2f);
		Application.LoadLevel ("MainMenu");
	}
}
