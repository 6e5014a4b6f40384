/*
 * Sets the current level's score target once at start and shows a scaled-down figure for it as
 * text each frame.
 */
using UnityEngine;

[System.Serializable]
public class Loading_Info_Objective : MonoBehaviour
{
	public float objectiveShow;
	
	public Loading_Info_Objective() {
		objectiveShow = 10;
	}
	
	public void Start ()
	{
		// Levels 1 to 4 get targets 4000, 8000, 12000 and 20000, and the shown figure is that
		// target divided by 1000. Other levels keep the defaults of 10 shown and the previous
		// objective.
		if(Controller.level == 1){
			objectiveShow = 4;
			Controller.objective = 4000;
		}
		if(Controller.level == 2){
			objectiveShow = 8;
			Controller.objective = 8000;
		}
		if(Controller.level == 3){
			objectiveShow = 12;
			Controller.objective = 12000;
		}
		if(Controller.level == 4){
			objectiveShow = 20;
			Controller.objective = 20000;
		}
	}
	
	// Update is called once per frame
	public void Update ()
	{
		// Three decimals, e.g. 8 displays as "$ 8.000 pts".
		this.guiText.text = "$ " + objectiveShow.ToString("f3") + " pts";
	}
}
