/*
 * Runs a magnet power-up countdown, one tick per second, and shows the remaining count as text.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class MagnetController : MonoBehaviour
{
	/// <summary>
	/// Seconds left; starting at 10, it reaches 0 about ten seconds after spawning.
	/// </summary>
	private int time = 10;

	/// <summary>
	/// Each pass turns the magnet flag on, waits one second, then calls TimeController, which
	/// decrements and restarts this coroutine.
	/// </summary>
	public virtual IEnumerator Start()
	{
		Controller.magnet = true;
		yield return new WaitForSeconds(1f);
		TimeController();
	}

	public virtual void Update()
	{
		base.guiText.text = time.ToString();
		// Once the count runs out, the flag is cleared and the parent object is removed.
		if (time <= 0)
		{
			Controller.magnet = false;
			UnityEngine.Object.Destroy(base.transform.parent.gameObject);
		}
	}

	public virtual void TimeController()
	{
		time--;
		StartCoroutine(Start());
	}
}
