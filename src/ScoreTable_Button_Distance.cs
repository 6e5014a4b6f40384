/*
 * Shows Controller.distance each frame with one decimal and a metre suffix, e.g. 12.34 becomes
 * "12.3 m".
 */
using UnityEngine;

[System.Serializable]
public class ScoreTable_Button_Distance : MonoBehaviour
{
	public ScoreTable_Button_Distance() {
	}
	
	public void Start ()
	{	
	}
	
	public void Update ()
	{
		guiText.text = Controller.distance.ToString("F1") + " m" ;
	}
}
