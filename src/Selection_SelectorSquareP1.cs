/*
 * Stores player 1 in Controller.player and plays its sound, either when a mouse release lands over
 * its GUITexture or from OnMouseDown on its collider.
 */
using UnityEngine;

[System.Serializable]
public class Selection_SelectorSquareP1 : MonoBehaviour
{
	public Selection_SelectorSquareP1() {
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if (Input.GetMouseButtonUp (0) && guiTexture.HitTest(Input.mousePosition)) { 
			Controller.player = 1;
			audio.Play();
		}
	}
	
	public void OnMouseDown ()
	{
		Controller.player = 1;
		audio.Play();
	}
}
