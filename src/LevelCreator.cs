/*
 * When the Player enters this trigger, spawns the next level segment at a fixed y and z offset
 * from a stored parent position, then destroys this trigger object. Start writes the parent's y
 * and z into shared Controller fields, and the spawn code reads them. When Controller.level is 4
 * the prefab is chosen at random from three; otherwise level01 is used.
 */
using UnityEngine;

[System.Serializable]

public class LevelCreator : MonoBehaviour
{

public GameObject level01;
public GameObject level02;
public GameObject level03;
public GameObject player;
public int level = 1;

public  void  Start (){
player = GameObject.Find("Player");

// These fields are static, so each LevelCreator's Start overwrites the values stored by any
// earlier one.
Controller.levelPositionY = transform.parent.position.y;
Controller.levelPositionZ = transform.parent.position.z;


}

public  void  OnTriggerEnter ( Collider  other  ){
if(other.transform.tag == "Player"){


if(Controller.level == 4){ 

// The integer Random.Range excludes its upper bound, so level is 1, 2 or 3.
level = Random.Range(1, 4);


if(level == 1){
 GameObject newLevel = (GameObject)Instantiate(level01);
 Vector3 newLevelPosition = newLevel.transform.position;
 // The segment is placed 13.825 lower and 58.27216 further along z, keeping the prefab's own x. A
 // parent at y 0, z 100 gives y −13.825, z 158.27216.
 newLevelPosition.y = Controller.levelPositionY-13.825f;       
        newLevelPosition.z = Controller.levelPositionZ +58.27216f;
 newLevel.transform.position = newLevelPosition;

// Destroying itself stops this trigger from spawning again.
Destroy(gameObject);
}


if(level == 2){
 GameObject newLevel = (GameObject)Instantiate(level02);
 Vector3 newLevelPosition = newLevel.transform.position;
 newLevelPosition.y = Controller.levelPositionY-13.825f;       
        newLevelPosition.z = Controller.levelPositionZ +58.27216f; 
 newLevel.transform.position = newLevelPosition;

Destroy(gameObject);
}

if(level == 3){
 GameObject newLevel = (GameObject)Instantiate(level03);
 Vector3 newLevelPosition = newLevel.transform.position;
 newLevelPosition.y = Controller.levelPositionY-13.825f;       
        newLevelPosition.z = Controller.levelPositionZ +58.27216f; 
 newLevel.transform.position = newLevelPosition;

Destroy(gameObject);
}
 
}else{

GameObject newLevel = (GameObject)Instantiate(level01);
 Vector3 newLevelPosition = newLevel.transform.position;
 newLevelPosition.y = Controller.levelPositionY-13.825f;       
        newLevelPosition.z = Controller.levelPositionZ +58.27216f;
 newLevel.transform.position = newLevelPosition;

Destroy(gameObject);

}

}
}
}
