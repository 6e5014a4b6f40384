/*
 * Keeps this object level with the player, copying the player's height and depth each frame while
 * keeping its own x.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class SideBlock : MonoBehaviour
{
	public GameObject player;

	public bool start;

	public virtual IEnumerator Start()
	{
		// Update does nothing until this delay ends and the player has been looked up.
		yield return new WaitForSeconds(0.2f);
		start = true;
		player = GameObject.Find("Player");
	}

	public virtual void Update()
	{
		if (start == true)
		{
			Vector3 position = base.transform.position;
			position.y = player.transform.position.y;
			base.transform.position = position;
			Vector3 position2 = base.transform.position;
			position2.z = player.transform.position.z;
			base.transform.position = position2;
		}
	}
}
