/*
 * When a release lands over its GUITexture, plays its sound and requests an interstitial ad. It
 * then spawns the home loading background and loads MainMenu.
 */
using UnityEngine;

[System.Serializable]
public class ScoreTable_Button_Home : MonoBehaviour
{
	public GameObject ShowAds;
	public GameObject BackGroundLoadingHome;
	
	public ScoreTable_Button_Home() {
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if (Input.GetMouseButtonUp (0) && guiTexture.HitTest(Input.mousePosition)) { 
			audio.Play();
			AdmobAd.Instance().ShowInterstitialAd();
			Instantiate(BackGroundLoadingHome);
	 	 	Application.LoadLevel ("MainMenu");
		}
	}
}
