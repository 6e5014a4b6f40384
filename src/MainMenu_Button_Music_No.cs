/*
 * Shows this texture only while music is muted (1) and hides it at 0; any other value leaves it as
 * it is.
 */
using UnityEngine;

public class MainMenu_Button_Music_No : MonoBehaviour
{
	void Update()
	{
		if (Controller.music == 0)
		((GUITexture)GetComponent(typeof(GUITexture))).enabled = false;
		
		if (Controller.music == 1)
		((GUITexture)GetComponent(typeof(GUITexture))).enabled = true;
	}
}
