/*
 * When its trigger meets an object tagged RoadBlock, sends Stop to its parent.
 */
using UnityEngine;

public class FrontDetector : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "RoadBlock")
		transform.parent.SendMessage("Stop", SendMessageOptions.DontRequireReceiver);
	}
}
