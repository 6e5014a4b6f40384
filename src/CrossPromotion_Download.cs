using UnityEngine;
using System.Collections;

/// <summary>
/// Tapping this texture opens the current cross-promotion link and removes the whole parent prompt.
/// </summary>
[System.Serializable]
public class CrossPromotion_Download : MonoBehaviour
{
	public string url;
	
	public CrossPromotion_Download(){
		url = "http://www.welrotra.example/CrossPromotion.txt";
	}
	
	// The 'IEnumerator' and 'yield' statements are part of a Unity concept called Coroutines,
	// which allow you to spread tasks across several frames.
	// You can read about them in the Unity documentation.
	public IEnumerator Start ()
	{
		WWW w = new WWW (url);
		yield return w;
		// Only an absolute http, https or market URI replaces the link; otherwise the default in
		// Controller stays.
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
			if (touch.phase == TouchPhase.Ended && guiTexture.HitTest(touch.position)){
				Controller.question = false;
				Application.OpenURL(Controller.crossPromotionTxt);
				// Destroys the parent so the whole prompt closes, not just this button.
				Destroy(transform.parent.gameObject);	
			}
		}
	}
}
