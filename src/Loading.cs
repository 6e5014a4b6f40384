using UnityEngine;
using System.Collections;

[System.Serializable]
public class Loading : MonoBehaviour
{
	public GameObject controls;
	public GameObject objects;
	
	// The 'IEnumerator' and 'yield' statements are part of a Unity concept called Coroutines,
	// which allow you to spread tasks across several frames.
	// You can read about them in the Unity documentation.
	public IEnumerator Start ()
	{
		Instantiate(controls);
		Instantiate(objects);
		// Both prefabs are spawned before the three-second wait.
		yield return new WaitForSeconds (3f);
		// Levels 0 and 1 both load Level_01, and any level from 4 upward loads Level_04.
		if (Controller.level == 0) Application.LoadLevel ("Level_01");
		if (Controller.level == 1) Application.LoadLevel ("Level_01");
		if (Controller.level == 2) Application.LoadLevel ("Level_02");
		if (Controller.level == 3) Application.LoadLevel ("Level_03");
		if (Controller.level >= 4) Application.LoadLevel ("Level_04");
	}
}
