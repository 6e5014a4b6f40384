/*
 * Component with empty Start and Update; it adds no behaviour to its object.
 */
using UnityEngine;

[System.Serializable]
public class Entry_CrossPromotion_Button_Frame : MonoBehaviour
{
	public Entry_CrossPromotion_Button_Frame() {
	}
	
	public void Start ()
	{
	}
	
	public void Update ()
	{
	}
}
