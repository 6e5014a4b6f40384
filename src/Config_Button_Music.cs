/*
 * On the Button message, flips Controller.music (0 is on, 1 is off) and sends MusicOff or MusicOn
 * to the Controller object to apply and save it.
 */
using UnityEngine;

[System.Serializable]
public class Config_Button_Music : MonoBehaviour
{
	public GameObject controller;
	
	public Config_Button_Music(){
	}

	public void Start ()
	{
		// Button needs this lookup to have run before the first press.
		controller = GameObject.Find("Controller");
	}
	
	public void Button()
	{
		audio.Play();
		if(Controller.music == 0){
			Controller.music = 1;
			controller.SendMessage("MusicOff", SendMessageOptions.DontRequireReceiver);
		} else {
			Controller.music = 0;
			controller.SendMessage("MusicOn", SendMessageOptions.DontRequireReceiver);
		}
	}
}
