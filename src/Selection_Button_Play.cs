/*
 * When one touch ends over its GUITexture and no exit question is open, plays its sound and spawns
 * the loading prefab.
 */
using UnityEngine;

[System.Serializable]
public class Selection_Button_Play : MonoBehaviour
{
	public GameObject loading;
	
	public Selection_Button_Play() {
	}
	
	// Update is called once per frame
	public void Update ()
	{
		// Controller.question is true while the exit prompt is up, so taps made behind it are
		// ignored.
		if (Input.touchCount == 1 && Controller.question != true) {
			Touch touch = Input.touches[0];
			if (touch.phase == TouchPhase.Ended && guiTexture.HitTest(touch.position)){
				audio.Play();
				Instantiate(loading);
			}
		}
	}
}
