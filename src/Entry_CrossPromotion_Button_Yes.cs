/*
 * On the Button message, plays its sound, clears Controller.showingQuestion, opens a fixed store
 * page and removes the prompt's parent object.
 */
using UnityEngine;

[System.Serializable]
public class Entry_CrossPromotion_Button_Yes : MonoBehaviour
{
	public Entry_CrossPromotion_Button_Yes() {
	}
	
	public void Button()
	{
		audio.Play();
		Controller.showingQuestion = false;
		Application.OpenURL("market://details?id=com.welrotra.motolokov2");
		Destroy(transform.parent.gameObject);
	}
}
