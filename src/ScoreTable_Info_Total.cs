using UnityEngine;
using System.Collections;

[System.Serializable]
public class ScoreTable_Info_Total : MonoBehaviour
{
	public GameObject newHighScore;
	public GameObject nextLevel;
	public GameObject levelComplete;
	public GameObject restart;
	public GameObject levelFailed;
	
	public ScoreTable_Info_Total() {
	}
	
	// The 'IEnumerator' and 'yield' statements are part of a Unity concept called Coroutines,
	// which allow you to spread tasks across several frames.
	// You can read about them in the Unity documentation.
	public IEnumerator Start ()
	{
		// Distance is added to money and truncated: 1500 money plus 42.9 m gives 1542.
		Controller.total = (int)(Controller.money + Controller.distance);
		Controller.totalMoney += Controller.total;
		PlayerPrefs.SetInt("TotalMoney", Controller.totalMoney);
		// Meeting the objective exactly passes; the new level is saved before the result prefabs
		// appear.
		if (Controller.total >= Controller.objective) {
			Controller.level++;
			PlayerPrefs.SetInt("Level", Controller.level);
			yield return new WaitForSeconds(0.4f);
			Instantiate(levelComplete);
			Instantiate(nextLevel);
		} else if(Controller.total < Controller.objective){
			yield return new WaitForSeconds(0.4f);
			Instantiate(levelFailed);
			Instantiate(restart);
		}
		// A total equal to the record still counts, showing the high-score prefab 0.6 s after the
		// result.
		if (Controller.total >= Controller.record) {
			Controller.record = Controller.total;
			PlayerPrefs.SetInt("Record", Controller.record);
			yield return new WaitForSeconds(0.6f);
			Instantiate(newHighScore);
		}
	}
	
	public void Update ()
	{
		guiText.text = "$ " + Controller.total.ToString() ;
	}
}
