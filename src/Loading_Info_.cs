using UnityEngine;
using System.Collections;

[System.Serializable]
public class Loading_Info_ : MonoBehaviour
{
	// The 'IEnumerator' and 'yield' statements are part of a Unity concept called Coroutines,
	// which allow you to spread tasks across several frames.
	// You can read about them in the Unity documentation.
	public IEnumerator OnTriggerExit (Collider other)
	{
		if (other.tag == "Player") {
			yield return new WaitForSeconds (1f);
			Destroy(transform.parent.gameObject);
		}
	}
}
