/*
 * Quits the application when a single touch ends on this GUI texture or Escape is pressed, unless
 * Controller.question is set.
 */
using UnityEngine;

public class MainMenu_Button_Exit : MonoBehaviour 
{
	void Update () 
	{
		if (Input.touchCount == 1 && !Controller.question)
		{
			Touch touch = Input.touches[0];
			if(touch.phase == TouchPhase.Ended && guiTexture.HitTest (touch.position))
			Application.Quit();
		}
		
		if (Input.GetKeyDown(KeyCode.Escape) && !Controller.question)
		Application.Quit();
	}
}
