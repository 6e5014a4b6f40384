/*
 * Hides the ready message at x -20, shows it at x 0.5 after 0.4 seconds, plays its animation, then
 * removes it and spawns the go message.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Message_Ready : MonoBehaviour
{
	public GameObject messageGo;
	
	IEnumerator Start ()
	{
		Vector3 _pos = gameObject.transform.position;
		_pos.x = -20;
		gameObject.transform.position = _pos;
		
		yield return new WaitForSeconds(0.4f);
		
		Vector3 _posShown = gameObject.transform.position;
		_posShown.x = 0.5f;
		gameObject.transform.position = _posShown;
		
		animation.Play();
		
		yield return new WaitForSeconds (1.4f);
		// Destroy takes effect at the end of the frame, so the Instantiate below still runs.
		Destroy(gameObject);
		
		Instantiate(messageGo);
	}
}
