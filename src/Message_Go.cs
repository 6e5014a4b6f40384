/*
 * After 1.6 seconds, allows play through Controller.canPlay and removes this message.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Message_Go : MonoBehaviour
{
	IEnumerator Start ()
	{
		yield return new WaitForSeconds(1.6f);
		
		Controller.canPlay = true;
		Destroy(gameObject);
	}
}
