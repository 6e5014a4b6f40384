/*
 * Drives a wheeled object through motor torque and applies reverse torque when it exceeds a limit
 * based on Controller.maxSpeed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class EmitterSpeedController : MonoBehaviour
{

        public WheelCollider FrontWheel;
        public WheelCollider BackWheel;
  
 public float speed;
 private float maxSpeed = 100;
 private float acceleration = 100.0f;
 public GameObject player;
 public bool start = false;



      public IEnumerator  Start (){
 yield return new WaitForSeconds(0.2f);
 // Update does nothing until this flag is set after the 0.2 s wait.
 start = true;

player = GameObject.Find("Player");
}

public  void  Update (){

if(start == true){
 // sqrMagnitude is the squared speed, so maxSpeed is compared as a squared value. For example, 10
 // m/s gives 100.
 speed = rigidbody.velocity.sqrMagnitude;

// More than 35 units ahead of the player, the limit becomes maxSpeed − 10; otherwise it becomes
// maxSpeed + 10.
if(transform.position.z > player.transform.position.z+35){maxSpeed = Controller.maxSpeed - 10;}else{maxSpeed = Controller.maxSpeed +10;}

if(speed > maxSpeed){

FrontWheel.motorTorque = -acceleration;
BackWheel.motorTorque = -acceleration;
}else{

FrontWheel.motorTorque = acceleration;
BackWheel.motorTorque = acceleration;
}
}
}
}
