/*
 * Spawns road blocks in an endless loop across three lanes. Start waits a random interval, then
 * runs Restart. Restart moves the spawner to a lane and, a tenth of a second later, calls Emitter.
 * Emitter places a block at the spawner and starts the cycle again. Update shortens the interval
 * as the shared maximum speed grows.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class RoadBlocksCreator : MonoBehaviour
{
	public bool canCreate;

	public GameObject[] roadBlocks;

	/// <summary>
	/// Only the first this-many entries of roadBlocks are picked from.
	/// </summary>
	public int roadBlocksQTY = 1;

	public float interval = 1f;

	public float intervalA = 1f;

	public float intervalB = 1f;

	public float laneChange;

	public float position01;

	public float position02;

	public float position03;

	public virtual IEnumerator Start()
	{
		// The extra one-second wait happens only on the first cycle, because later cycles find
		// canCreate already set.
		if (!canCreate)
		{
			yield return new WaitForSeconds(1f);
			canCreate = true;
		}
		// With intervalA equal to intervalB, as Update always sets them, the wait is exactly that
		// value.
		interval = UnityEngine.Random.Range(intervalA, intervalB);
		yield return new WaitForSeconds(interval);
		StartCoroutine(Restart());
		// Signals the Controller object once per spawn cycle.
		GameObject.Find("Controller").SendMessage("PitchAdd", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Emitter()
	{
		// The integer Range excludes its upper bound, so indices run from 0 to roadBlocksQTY minus
		// one.
		GameObject roadBlock = (GameObject)UnityEngine.Object.Instantiate(roadBlocks[UnityEngine.Random.Range(0, roadBlocksQTY)]);
		Vector3 position = roadBlock.transform.position;
		position.x = base.transform.position.x;
		roadBlock.transform.position = position;
		Vector3 position2 = roadBlock.transform.position;
		// The block sits half a unit above the spawner, at the spawner's current lane and depth.
		position2.y = base.transform.position.y + 0.5f;
		roadBlock.transform.position = position2;
		Vector3 position3 = roadBlock.transform.position;
		position3.z = base.transform.position.z;
		roadBlock.transform.position = position3;
		StartCoroutine(Start());
	}

	public virtual IEnumerator Restart()
	{
		// The integer Range with bounds 1 and 4 yields 1, 2 or 3, one per lane position.
		int xRange = UnityEngine.Random.Range(1, 4);
		if (xRange == 1)
		{
			Vector3 position = base.transform.position;
			position.x = position01;
			base.transform.position = position;
		}
		if (xRange == 2)
		{
			Vector3 position2 = base.transform.position;
			position2.x = position02;
			base.transform.position = position2;
		}
		if (xRange == 3)
		{
			Vector3 position3 = base.transform.position;
			position3.x = position03;
			base.transform.position = position3;
		}
		yield return new WaitForSeconds(0.1f);
		Emitter();
	}

	public virtual void Update()
	{
		// For example, a maxSpeed of 200 gives 0.8 seconds between spawns. At zero or below, no
		// branch applies and the last values stay.
		if (Controller.maxSpeed > 0 && Controller.maxSpeed < 160)
		{
			intervalA = 1f;
			intervalB = 1f;
		}
		if (Controller.maxSpeed >= 160 && Controller.maxSpeed <= 240)
		{
			intervalA = 0.8f;
			intervalB = 0.8f;
		}
		if (Controller.maxSpeed > 240)
		{
			intervalA = 0.6f;
			intervalB = 0.6f;
		}
	}
}
