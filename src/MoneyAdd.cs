/*
 * Collects a coin on player contact by sending "MoneyAdd100" and removing the coin's parent
 * object.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class MoneyAdd : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider other)
	{
		// Without the magnet, a jumping player misses the coin. With the magnet on, contact
		// collects it even mid-jump.
		if (!Controller.magnet)
		{
			if (other.tag == "Player" && !Player.isJumping)
			{
				other.SendMessage("MoneyAdd100", SendMessageOptions.DontRequireReceiver);
				UnityEngine.Object.Destroy(base.transform.parent.gameObject);
			}
		}
		else if (other.tag == "Player")
		{
			other.SendMessage("MoneyAdd100", SendMessageOptions.DontRequireReceiver);
			UnityEngine.Object.Destroy(base.transform.parent.gameObject);
		}
	}
}
