/*
 * Eases the camera toward the target's x position every frame and reads single-touch swipes. A
 * mostly horizontal swipe changes the shared Controller.player value after a short delay.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class CameraMenuSelect : MonoBehaviour
{

    public GameObject target;
    public Vector2 firstPressPos;
    public Vector2 secondPressPos;
    public Vector2 currentSwipe;

    public  void  Start (){
}

public  void  Update (){
	// Together the two checks move x toward the target by 2 units per second. When x equals the
	// target, both checks fire and roughly cancel out.
	if(transform.position.x <= target.transform.position.x){Vector3 pos = transform.position; pos.x = transform.position.x+2*Time.deltaTime; transform.position = pos;}
	if(transform.position.x >= target.transform.position.x){Vector3 pos = transform.position; pos.x = transform.position.x-2*Time.deltaTime; transform.position = pos;}

    if(Input.touches.Length > 0){
      Touch t = Input.GetTouch(0);
      if(t.phase == TouchPhase.Began){firstPressPos = new Vector2(t.position.x,t.position.y);}
      if(t.phase == TouchPhase.Ended){
          secondPressPos = new Vector2(t.position.x,t.position.y);
          currentSwipe = new Vector3(secondPressPos.x - firstPressPos.x,secondPressPos.y - firstPressPos.y);
          currentSwipe.Normalize();
          // Normalizing first means that |y| < 0.5 keeps only swipes within 30 degrees of
          // horizontal. For example, (-100, 40) becomes about (-0.93, 0.37) and counts as left.
          if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f){StartCoroutine(SwipeLeft());}
          if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f){StartCoroutine(SwipeRight());}
      }
    }
}

public IEnumerator  SwipeLeft (){
yield return new WaitForSeconds (0.2f);

 // A left swipe raises player to at most 4.
 if(Controller.player <= 3){
 Controller.player ++;}
}

public IEnumerator  SwipeRight (){
yield return new WaitForSeconds (0.2f);

  // A right swipe lowers player to no less than 1.
  if(Controller.player >= 2){
 Controller.player --;}
}
}
