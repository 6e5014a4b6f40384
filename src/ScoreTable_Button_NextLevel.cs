/*
 * When a release lands over its GUITexture, plays its sound, requests an interstitial ad and
 * spawns the loading background. It also clears Controller.canShowButtons and destroys its own
 * object so it cannot fire again.
 */
using UnityEngine;

[System.Serializable]
public class ScoreTable_Button_NextLevel : MonoBehaviour
{
	public GameObject ShowAds;
	public GameObject BackGroundLoading;
	
	public ScoreTable_Button_NextLevel() {
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if (Input.GetMouseButtonUp (0) && guiTexture.HitTest(Input.mousePosition)) { 
			audio.Play();
			AdmobAd.Instance().ShowInterstitialAd();
			Instantiate(BackGroundLoading);
			Controller.canShowButtons = false;
			Destroy(gameObject);
		}
	}
}
