/*
 * On scene start, requests an interstitial ad, saves the level and an incremented Rate to
 * PlayerPrefs, sends Pitch to the Controller object, and resets the shared run state so each play
 * starts from zero.
 */
using UnityEngine;

public class Controller_GamePlay : MonoBehaviour
{
	public int level = 1;
	public int range = 1;
	
	void Start ()
	{
		AdmobAd.Instance().LoadInterstitialAd(true);

		Controller.level = level;
		PlayerPrefs.SetInt("Level", Controller.level);
		
		Controller.Rate ++;
		PlayerPrefs.SetInt("Rate", Controller.Rate);
		
		GameObject.Find("Controller").SendMessage("Pitch", SendMessageOptions.DontRequireReceiver);
		
		Controller.playerCrashed = false;
		Controller.isPaused = false;
		Controller.distance = 0;
		Controller.money = 0;
		Controller.total = 0;
		Controller.times = 1;
		Controller.magnet = false;
	}
}
