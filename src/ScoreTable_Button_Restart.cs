/*
 * When a release lands over its GUITexture, plays its sound, requests an interstitial ad and
 * spawns the loading background. It then destroys its parent object along with this button.
 */
using UnityEngine;

[System.Serializable]
public class ScoreTable_Button_Restart : MonoBehaviour
{
	public GameObject ShowAds;
	public GameObject BackGroundLoading;
	
	public ScoreTable_Button_Restart() {
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if (Input.GetMouseButtonUp (0) && guiTexture.HitTest(Input.mousePosition)) { 
			audio.Play();
			AdmobAd.Instance().ShowInterstitialAd();
			Instantiate(BackGroundLoading);
			Destroy(transform.parent.gameObject);
		}
	}
}
