/*
 * Toggles music on mouse release over this texture and saves the choice under the Music key; a
 * music value of 0 means playing and 1 means muted.
 */
using UnityEngine;

public class MainMenu_Button_Music : MonoBehaviour
{
	public AudioClip music;
	
	void Update()
	{
		if (Input.GetMouseButtonUp(0) && guiTexture.HitTest(Input.mousePosition))
		{
		if (Controller.music == 0)
		{
		Controller.music = 1;
		GameObject.Find("Controller").audio.Stop();
		PlayerPrefs.SetInt("Music", Controller.music);
		}
		
		else if (Controller.music == 1)
		{
		Controller.music = 0;
		GameObject.Find("Controller").audio.Play();
		PlayerPrefs.SetInt("Music", Controller.music);
		}
		}
	}
}
