/*
 * Spawns random road blocks in an endless loop. Start waits a random interval, then Restart moves
 * the emitter to one of three x positions and waits 0.1 s. Emitter then instantiates a block there
 * and calls Start again.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class ObjectsCreator : MonoBehaviour
{

public GameObject[] roadBlocks;
public int roadBlocksQTY = 1;
public float interval = 1;
public float intervalA = 1;
public float intervalB = 1;
public float laneChange;

public float position01;
public float position02;
public float position03;


public IEnumerator  Start (){
// The float Random.Range includes both ends, so the wait falls between intervalA and intervalB.
interval = Random.Range(intervalA, intervalB);
yield return new WaitForSeconds(interval);
StartCoroutine(Restart());
}

public  void  Emitter (){
 // The integer upper bound is excluded, so only the first roadBlocksQTY entries can be picked.
 GameObject roadBlock = (GameObject)Instantiate(roadBlocks[Random.Range(0,roadBlocksQTY)]);       
        Vector3 roadBlockPosition = roadBlock.transform.position;
        roadBlockPosition.x = transform.position.x;
        // The block sits half a unit above the emitter, with its x and z matching the emitter.
        roadBlockPosition.y = transform.position.y+0.5f;
        roadBlockPosition.z = transform.position.z;      
        roadBlock.transform.position = roadBlockPosition;

StartCoroutine(Start());
}
public IEnumerator  Restart (){
 // Values 1, 2 and 3 select position01, position02 and position03.
 int xRange = Random.Range(1,4);
            if (xRange == 1){Vector3 pos = transform.position; pos.x = position01; transform.position = pos;}
            if (xRange == 2){Vector3 pos = transform.position; pos.x = position02; transform.position = pos;}
            if (xRange == 3){Vector3 pos = transform.position; pos.x = position03; transform.position = pos;}
yield return new WaitForSeconds(0.1f);
Emitter();
}
}
