/*
 * Steers the player from the accelerometer or, when mouse is set, from horizontal mouse motion.
 * The input sets a target angle that zRot or zRot2 eases toward, and both wheel objects and the
 * player model turn about y by that angle. Separately, a touch's start and end positions form a
 * swipe. A mostly vertical swipe sends Jump if it goes up and Crouch if it goes down to this
 * object.
 */
using UnityEngine;

[System.Serializable]
public class PlayerHandle : MonoBehaviour 
{
	public float zRot;
	public float zRot2;
	public GameObject leftWheel;
	public GameObject rightWheel;
	public float targetRot;
	public float targetRot2;
	public bool mouse;
	public GameObject player;
	public GameObject playerObject;
	
	public Vector2 firstPressPos;
	public Vector2 secondPressPos;
	public Vector2 currentSwipe;

	void Start()
	{
		playerObject = GameObject.Find("PlayerObject");
	}
	
	void Update() 
	{
		if (Controller.canPlay) 
		{
			if (!mouse)
			{
			// A tilt y of 0.5 gives a 40 degree target. Lerp by 5 times deltaTime closes about 8
			// percent of the gap per frame at 60 fps. The angle is negated when applied.
			targetRot = Input.acceleration.y * 80.0f;
			zRot = Mathf.Lerp(zRot, targetRot, Time.deltaTime * 5.0f);
			leftWheel.transform.rotation = Quaternion.Euler(new Vector3(0, -zRot,0));
			rightWheel.transform.rotation = Quaternion.Euler(new Vector3(0, -zRot,0));
			playerObject.transform.localRotation = Quaternion.Euler(new Vector3(0, -zRot,0));
			}
			
			else
			{
			targetRot2 = Input.GetAxis("Mouse X") * 160.0f;
			zRot2 = Mathf.Lerp(zRot2, targetRot2, Time.deltaTime * 5.0f);
			leftWheel.transform.rotation = Quaternion.Euler(new Vector3(0, zRot2,0));
			rightWheel.transform.rotation = Quaternion.Euler(new Vector3(0, zRot2,0));
			// The model turns by two thirds of the wheel angle.
			playerObject.transform.localRotation = Quaternion.Euler(new Vector3(0, zRot2/1.5f,0));
			}
		}
			
		if (Input.touches.Length > 0)
		{
		Touch t = Input.GetTouch(0);
		
		if(t.phase == TouchPhase.Began)
		{
			firstPressPos = new Vector2(t.position.x,t.position.y);
		}
		
		if(t.phase == TouchPhase.Ended)
		{
			secondPressPos = new Vector2(t.position.x,t.position.y);
			currentSwipe = new Vector3(secondPressPos.x - firstPressPos.x,secondPressPos.y - firstPressPos.y);
			
			// After normalising, a swipe counts as vertical when its x part is between -0.5 and
			// 0.5, which is within 30 degrees of vertical. A swipe of (30, 100) becomes about
			// (0.29, 0.96) and counts as up.
			currentSwipe.Normalize();
			
			if (currentSwipe.y > 0  && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
			{
			gameObject.SendMessage("Jump", SendMessageOptions.DontRequireReceiver);
			}
			
			if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
			{
			gameObject.SendMessage("Crouch", SendMessageOptions.DontRequireReceiver);
			}
		}
		}
	}
}
