/*
 * Stores player 2 in Controller.player and plays its sound, either when a mouse release lands over
 * its GUITexture or from OnMouseDown on its collider.
 */
using UnityEngine;

[System.Serializable]
public class Selection_SelectorSquareP2 : MonoBehaviour
{
	public Selection_SelectorSquareP2() {
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if (Input.GetMouseButtonUp (0) && guiTexture.HitTest(Input.mousePosition)) { 
			Controller.player = 2;
			audio.Play();
		}
	}
	
	public void OnMouseDown ()
	{
		Controller.player = 2;
		audio.Play();
	}
}
