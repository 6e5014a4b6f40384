/*
 * Each frame, adds 20 distance per second until a crash and shows it to one decimal.
 */
using UnityEngine;

public class Controller_Distance : MonoBehaviour
{
	void Update ()
	{
		if (Controller.playerCrashed == false)
		Controller.distance += 20 * Time.deltaTime;

		guiText.text = Controller.distance.ToString("F1");
	}
}
