/*
 * Each frame, shows Controller.money as a whole number after a dollar sign.
 */
using UnityEngine;

[System.Serializable]
public class ScoreTable_Info_Score : MonoBehaviour
{
	public ScoreTable_Info_Score() {
	}
	
	public void Start ()
	{	
	}
	
	public void Update ()
	{
		guiText.text = "$ " + Controller.money.ToString() ;
	}
}
