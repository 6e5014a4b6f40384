/*
 * Removes the parent object one second after a Player-tagged collider leaves this trigger.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class CityDestructor : MonoBehaviour
{

public IEnumerator  OnTriggerExit ( Collider  other  ){
if(other.tag == "Player"){

yield return new WaitForSeconds(1);

 Destroy(transform.parent.gameObject);
}

}
}
