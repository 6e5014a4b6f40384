/*
 * Draws a textured immediate-mode GUI button each frame; a press plays this object's audio, clears
 * Controller.canShowButtons and spawns the Share prefab.
 */
using UnityEngine;

	[System.Serializable]
public class ButtonShare : MonoBehaviour
{
	public GUISkin   mainSkin;
	public Texture btnTexture;
	public float positionX ;
	public float positionY ;
	public float sizeX     ;
	public float sizeY     ;
	
	public GameObject Share;
	
	public ButtonShare(){
		 // Default rectangle is 200 by 200 pixels at (200, 200), used until Inspector values
		 // replace it.
		 positionX = 200;
		 positionY = 200;
		 sizeX     = 200;
		 sizeY     = 200;
	}

	public void OnGUI ()
	{
		GUI.skin = mainSkin;
		if (GUI.Button (new Rect (positionX, positionY, sizeX, sizeY), btnTexture)) { 
			audio.Play ();
			Controller.canShowButtons = false;
			Instantiate(Share);
		}
	}
}
