/*
 * Blinks a GUITexture marker on and off every 0.3 seconds and snaps it to one of two x positions
 * chosen by Controller.player. The Clock coroutine flips the show flag, and Update applies it to
 * the texture each frame.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Selection_Selector : MonoBehaviour {

	
	public bool show;
	public Selection_Selector()
	{
		this.show = true;
	}
	public virtual void Start()
	{
		StartCoroutine_Auto(Clock());
	}
	
	public virtual void Update()
	{
		if(this.show)
		{
			((GUITexture)this.GetComponent(typeof(GUITexture))).enabled = true;
		}
		else
		{
			((GUITexture)this.GetComponent(typeof(GUITexture))).enabled = false;
		}
		Vector3 playerOnePosition;
		Vector3 playerTwoPosition;
		// Any value other than 1 uses the second position.
		if(Controller.player == 1)
		{
			playerOnePosition = this.transform.position;
			playerOnePosition.x = 0.24F;
			this.transform.position = playerOnePosition;
		}
		else
		{
			playerTwoPosition = this.transform.position;
			playerTwoPosition.x = 0.72F;
			this.transform.position = playerTwoPosition;
		}
	}
	public virtual IEnumerator Clock()
	{
		yield return new WaitForSeconds(0.3F);
		if(this.show)
		{
			this.show = false;
		}
		else
		{
			this.show = true;
		}
		// Restarting through Start launches a new Clock, so the blink repeats.
		this.Start();
	}
}
