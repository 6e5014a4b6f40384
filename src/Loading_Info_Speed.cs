/*
 * Chooses a multiplier label from Controller.level once at start, X2 to X8 for levels 1 to 4 and
 * X1 otherwise, then shows it each frame.
 */
using UnityEngine;

[System.Serializable]
public class Loading_Info_Speed : MonoBehaviour
{
	public string speed;

	public Loading_Info_Speed() {
		speed = "X1";
	}
	
	public void Start ()
	{
		if(Controller.level == 1) speed = "X2";
		if(Controller.level == 2) speed = "X4";
		if(Controller.level == 3) speed = "X6";
		if(Controller.level == 4) speed = "X8";
	}
	
	// Update is called once per frame
	public void Update ()
	{
		this.guiText.text = speed;
	}
}
