using UnityEngine;
using System.Collections;

[System.Serializable]
public class Question_Exit_Download : MonoBehaviour
{
	public string url;
	
	public Question_Exit_Download(){
		url = "http://www.welrotra.example/CrossPromotion.txt";
	}
	
	// The 'IEnumerator' and 'yield' statements are part of a Unity concept called Coroutines,
	// which allow you to spread tasks across several frames.
	// You can read about them in the Unity documentation.
	public IEnumerator Start ()
	{
		// Raised before the download so the play button ignores touches while the exit prompt is
		// up; a tap clears it.
		Controller.question = true;
		WWW w = new WWW (url);
		yield return w;
		// Only an absolute http, https or market URI replaces the link; anything else keeps the
		// current one.
		if (IsStoreLink(w.text)) Controller.crossPromotionTxt = w.text;
	}
	
	private static bool IsStoreLink(string text)
	{
		System.Uri uri;
		if (string.IsNullOrEmpty(text) || !System.Uri.TryCreate(text.Trim(), System.UriKind.Absolute, out uri)) return false;
		return uri.Scheme == "https" || uri.Scheme == "http" || uri.Scheme == "market";
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if (Input.touchCount == 1) {
			Touch touch = Input.touches[0];
			// Reacts only when exactly one finger lifts on this texture.
			if (touch.phase == TouchPhase.Ended && guiTexture.HitTest(touch.position)){
				Controller.question = false;
				Application.OpenURL(Controller.crossPromotionTxt);
				Destroy(transform.parent.gameObject);	
			}
		}
	}
}
