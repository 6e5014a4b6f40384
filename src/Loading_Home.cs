using UnityEngine;
using System.Collections;

[System.Serializable]
public class Loading_Home : MonoBehaviour
{
	public GameObject controls;
	public GameObject objects;
	
	// The 'IEnumerator' and 'yield' statements are part of a Unity concept called Coroutines,
	// which allow you to spread tasks across several frames.
	// You can read about them in the Unity documentation.
	public IEnumerator Start ()
	{
		// Holds the loading screen three seconds, then returns to MainMenu.
		yield return new WaitForSeconds (3f);
		Application.LoadLevel ("MainMenu");
	}
}
