using UnityEngine;

[System.Serializable]
public class Loading_Info_Level : MonoBehaviour
{
	public Loading_Info_Level() {
	}
	
	public void Start ()
	{	
	}
	
	// Update is called once per frame
	public void Update ()
	{
		// Always prefixes one zero: level 3 shows "03", level 12 shows "012".
		this.guiText.text = "0" + Controller.level;
	}
}
