/*
 * Each frame, shows the saved running total Controller.totalMoney after a dollar sign.
 */
using UnityEngine;

[System.Serializable]
public class ScoreTable_Info_TotalMoney : MonoBehaviour
{
	public ScoreTable_Info_TotalMoney() {
	}
	
	public void Update ()
	{
		guiText.text = "$ " + Controller.totalMoney.ToString() ;
	}
}
