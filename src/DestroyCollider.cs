/*
 * Puts the object on a self-ignoring layer, then removes its rigidbody and collider after two
 * seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class DestroyCollider : MonoBehaviour
{

public int layer01 = 9;

public IEnumerator  Start (){
 gameObject.layer = layer01;
 Physics.IgnoreLayerCollision(layer01, layer01); 


yield return new WaitForSeconds(2);


 Destroy(rigidbody);      
 Destroy(collider);

}
}
