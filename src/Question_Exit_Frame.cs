using UnityEngine;
using System.Collections;

[System.Serializable]
public class Question_Exit_Frame : MonoBehaviour
{
	string url;
	
	public Question_Exit_Frame(){
		url = "http://www.welrotra.example/Question_02_Frame.png";
	}
	
	// The 'IEnumerator' and 'yield' statements are part of a Unity concept called Coroutines,
	// which allow you to spread tasks across several frames.
	// You can read about them in the Unity documentation.
	public IEnumerator Start ()
	{
		// Only the first instance per run downloads the image, because the static flag is cleared
		// after loading.
		if(Controller.canLoadFrame == true){
			WWW www = new WWW (url);
 			yield return www;
	    	www.LoadImageIntoTexture(guiTexture.texture as Texture2D);
			Controller.canLoadFrame = false;
		}
	}
}
