/*
 * Closes the cross-promotion prompt by destroying its parent, on the Button message or the Escape
 * key, and clears Controller.showingQuestion, which Start set.
 */
using UnityEngine;

[System.Serializable]
public class Entry_CrossPromotion_Button_No : MonoBehaviour
{
	public Entry_CrossPromotion_Button_No() {
	}
	
	public void Start ()
	{
		Controller.showingQuestion = true;
	}
	
	public void Button()
	{
		audio.Play();
		Controller.showingQuestion = false;
		Destroy(transform.parent.gameObject);
	}
	
	public void Update ()
	{
		if(Input.GetKeyUp(KeyCode.Escape)){
			Controller.showingQuestion = false;
			Destroy(transform.parent.gameObject);
		}
	}
}
