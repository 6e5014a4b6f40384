/*
 * Pulls this coin toward the player while the magnet power-up is active.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Money : MonoBehaviour
{
	public Transform player;

	public virtual void Start()
	{
		player = GameObject.Find("Player").transform;
	}

	public virtual void Update()
	{
		// Only coins whose z lies between one unit behind and four units ahead of the player are
		// pulled, at 10 units per second.
		if (Controller.magnet == true && base.transform.position.z <= player.transform.position.z + 4 && base.transform.position.z >= player.transform.position.z - 1)
		{
			base.transform.position = Vector3.MoveTowards(base.transform.position, player.position, 10 * Time.deltaTime);
		}
	}
}
