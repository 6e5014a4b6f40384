using UnityEngine;
using System.Collections;

[System.Serializable]
public class Entry_CrossPromotion_Instantiate : MonoBehaviour
{
	public GameObject entry_CrossPromotion_01;
	public GameObject entry_CrossPromotion_02;
	public GameObject entry_CrossPromotion_03;
	
	public Entry_CrossPromotion_Instantiate() {
	}
	
	// The 'IEnumerator' and 'yield' statements are part of a Unity concept called Coroutines,
	// which allow you to spread tasks across several frames.
	// You can read about them in the Unity documentation.
	public IEnumerator Start ()
	{
		// Waits one second, then shows one of three prompts at random.
		yield return new WaitForSeconds(1);
		// Integer Random.Range excludes the upper bound, so frame is 1, 2 or 3 with equal odds.
		var frame = Random.Range(1, 4);
		if(frame == 1) Instantiate(entry_CrossPromotion_01);
		if(frame == 2) Instantiate(entry_CrossPromotion_02);
		if(frame == 3) Instantiate(entry_CrossPromotion_03);
	}
}
