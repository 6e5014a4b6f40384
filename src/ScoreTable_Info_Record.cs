/*
 * Shows Controller.record each frame after a dollar sign; Start and UpdateRecord do nothing.
 */
using UnityEngine;

[System.Serializable]
public class ScoreTable_Info_Record : MonoBehaviour
{
	public ScoreTable_Info_Record() {
	}
	
	public void Start ()
	{
		
	}
	
	public void Update ()
	{
		guiText.text = "$ " + Controller.record.ToString() ;
	}
	
	public void UpdateRecord ()
	{
		
	}
}
