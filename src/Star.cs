/*
 * Briefly grows an effect object, then removes it.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Star : MonoBehaviour
{
	public virtual IEnumerator Start()
	{
		// The object lives only 0.08 seconds, so at the growth rate below each axis gains only
		// about 0.08 before removal.
		yield return new WaitForSeconds(0.08f);
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public virtual void Update()
	{
		// Each axis of the local scale grows by one unit per second of frame time.
		Vector3 localScale = base.transform.localScale;
		localScale.x += 1 * Time.deltaTime;
		base.transform.localScale = localScale;
		Vector3 localScale2 = base.transform.localScale;
		localScale2.y += 1 * Time.deltaTime;
		base.transform.localScale = localScale2;
		Vector3 localScale3 = base.transform.localScale;
		localScale3.z += 1 * Time.deltaTime;
		base.transform.localScale = localScale3;
	}
}
