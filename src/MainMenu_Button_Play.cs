/*
 * When a single touch ends on this button, plays its sound and loads Level_01. Touches are ignored
 * while Controller.question is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainMenu_Button_Play : MonoBehaviour
{
	public GameObject RateQuestion;
	
	IEnumerator Start()
	{
		yield return new WaitForSeconds (1);
	}
	
	void Update()
	{
		if (Input.touchCount == 1 && !Controller.question)
		{
			Touch touch = Input.touches[0];
			if(touch.phase == TouchPhase.Ended && guiTexture.HitTest (touch.position))
			{
			audio.Play();
			Application.LoadLevel("Level_01");
			}
		}
	}
}
