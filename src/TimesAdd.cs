/*
 * On contact with a non-jumping player, sends it a "TimesAdd" message and removes this pickup's
 * parent object.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class TimesAdd : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player" && !Player.isJumping)
		{
			other.SendMessage("TimesAdd", SendMessageOptions.DontRequireReceiver);
			UnityEngine.Object.Destroy(base.transform.parent.gameObject);
		}
	}
}
