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
		float playerOneX;
		Vector3 playerOnePosition;
		float playerTwoX;
		Vector3 playerTwoPosition;
		if(Controller.player == 1)
		{
			playerOneX = 0.24F;
			// Vector3 is a struct, so a copy is edited and assigned back; for a GUITexture, x is a
			// fraction of screen width.
			playerOnePosition = this.transform.position;
			float assignedX;
			playerOnePosition.x = assignedX = playerOneX;
			Vector3 assignedPosition;
			this.transform.position = assignedPosition = playerOnePosition;
		}
		else
		{
			playerTwoX = 0.72F;
			playerTwoPosition = this.transform.position;
			float assignedOtherX;
			playerTwoPosition.x = assignedOtherX = playerTwoX;
			Vector3 assignedOtherPosition;
			this.transform.position = assignedOtherPosition = playerTwoPosition;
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
		// Calling Start queues a fresh Clock, so the toggle repeats every 0.3 seconds while this
		// run ends, keeping one coroutine alive.
		this.Start();
	}
}
