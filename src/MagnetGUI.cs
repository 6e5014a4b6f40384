/*
 * Draws the magnet power-up bar, which grows over time, then plays an end animation and removes
 * itself. Start delays drawing by half a second. Update grows the bar's height each frame and,
 * once the height passes zero, starts MagnetEnd exactly once. MagnetEnd also clears the shared
 * magnet flag.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class MagnetGUI : MonoBehaviour
{
	public int maxAcceleration = 100;

	public GUIStyle mainSkin;

	public AnimationClip magnetGUIEnd;

	public int positionX = 1;

	public int positionY;

	public int SizeX = 100;

	/// <summary>
	/// Current bar height, starting negative. At 4 per second, -72 reaches zero after about 18
	/// seconds.
	/// </summary>
	public float SizeY = -72f;

	public bool crashed;

	public bool canShow;

	/// <summary>
	/// Guards against starting MagnetEnd again on later frames.
	/// </summary>
	public bool canEnd = true;

	public virtual IEnumerator Start()
	{
		Controller.showButtons = true;
		GUI.depth = 0;
		yield return new WaitForSeconds(0.5f);
		canShow = true;
	}

	public virtual void Update()
	{
		if (SizeY < 0.1f)
		{
			SizeY += 4 * Time.deltaTime;
		}
		if (SizeY > 0 && canEnd == true)
		{
			canEnd = false;
			StartCoroutine(MagnetEnd());
		}
	}

	public virtual void OnGUI()
	{
		if (canShow == true && !Controller.playerCrashed)
		{
			// Not drawn before the Start delay, or after the player has crashed.
			GUI.Box(new Rect(positionX, positionY, SizeX, SizeY), string.Empty, mainSkin);
		}
	}

	public virtual IEnumerator MagnetEnd()
	{
		base.animation.Play(magnetGUIEnd.name);
		yield return new WaitForSeconds(0.5f);
		UnityEngine.Object.Destroy(base.gameObject);
		Controller.magnet = false;
	}
}
