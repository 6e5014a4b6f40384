/*
 * Only plays its sound when a release lands over its GUITexture; it changes no game state.
 */
using UnityEngine;

[System.Serializable]
public class ScoreTable_Button_Ranking : MonoBehaviour
{
	public ScoreTable_Button_Ranking() {
	}
	
	public void Update ()
	{
		if (Input.GetMouseButtonUp (0) && guiTexture.HitTest(Input.mousePosition)) { 
			audio.Play();
		}
	}
}
