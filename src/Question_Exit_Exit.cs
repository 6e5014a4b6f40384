/*
 * When a single touch ends over this GUITexture, clears Controller.question and quits the
 * application.
 */
using UnityEngine;

[System.Serializable]
public class Question_Exit_Exit : MonoBehaviour
{
	// Update is called once per frame
	public void Update ()
	{
		// Touches with two or more fingers are ignored.
		if (Input.touchCount == 1) {
			Touch touch = Input.touches[0];
			if (touch.phase == TouchPhase.Ended && guiTexture.HitTest(touch.position)){
				Controller.question = false;
				Application.Quit();
			}
		}
	}
}
