using System;
using UnityEngine;

[Serializable]
public class Obstacle : MonoBehaviour
{
	/// <summary>
	/// The fall this obstacle gives the rider: "Fall" for a low block, cleared by a jump, "FallUp"
	/// for a high bar, cleared by crouching, "FallUpDown" for anything else.
	/// </summary>
	public string fall = "FallUpDown";

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			other.SendMessage(fall, SendMessageOptions.DontRequireReceiver);
		}
	}
}
