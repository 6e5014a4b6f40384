/*
 * Pauses the game when its GUI texture is clicked or it gets OnMouseDown. Pausing mutes the audio
 * listener, sets Time.timeScale to 0 and spawns a pause background. While paused, OnGUI draws two
 * buttons. Menu restores volume and time and loads MainMenu. Continue restores them, clears
 * isPaused and destroys the object named Pause(Clone).
 */
using UnityEngine;

[System.Serializable]
public class Pause : MonoBehaviour
{
	public GUISkin mainSkin;
	public Texture buttonMenuTexture;
	public Texture buttonContinueTexture;
	
	public float positionXMenu = 200;
	public float positionYMenu = 200;
	public float sizeXMenu = 400;
	public float sizeYMenu = 200;
	
	public float positionXContinue = 200;
	public float positionYContinue = 200;
	public float sizeXContinue = 400;
	public float sizeYContinue = 200;
	
	public GameObject backGroundPause;

	void Update()
	{
		// The isPaused check stops a second click from spawning another background.
		if(Input.GetMouseButtonUp(0) && guiTexture.HitTest(Input.mousePosition) && !Controller.isPaused)
		{
		Controller.volume = 0;
		AudioListener.volume = 0;
		Time.timeScale = 0;
		Controller.isPaused = true;
		Instantiate(backGroundPause);
		}
	}
	
	void OnMouseDown()
	{
		if (!Controller.isPaused)
		{
		AudioListener.volume = 0;
		Controller.volume = 0;
		Time.timeScale = 0;
		Controller.isPaused = true;
		Instantiate(backGroundPause);
		}
	}
	
	void OnGUI()
	{
		GUI.skin = mainSkin;
		
		if (Controller.isPaused)
		{
			if (GUI.Button(new Rect(positionXMenu,positionYMenu,sizeXMenu,sizeYMenu), buttonMenuTexture))
			{
				// Time.timeScale is global and persists across scene loads, so it must return to 1
				// before MainMenu loads.
				AudioListener.volume = 1;
				Controller.volume = 5;
				Time.timeScale = 1.0f;
				Application.LoadLevel("MainMenu");
			}
			
			if(GUI.Button(new Rect(positionXContinue,positionYContinue,sizeXContinue,sizeYContinue), buttonContinueTexture)) 
			{
				AudioListener.volume = 1;
				Controller.volume = 5;
				Time.timeScale = 1.0f;
				Controller.isPaused = false;
				Destroy(GameObject.Find("Pause(Clone)"));
			}
		}
	}
}
