/*
 * Runs once on start. With a one in three chance (Random.Range(1,4) returns 1, 2 or 3, and only 1
 * passes) and only while play is allowed, spawns a random vehicle from the first vehiclesQTY
 * entries at this emitter's position.
 */
using UnityEngine;

public class VehicleCrossingEmitter : MonoBehaviour
{
	public GameObject[] vehicles;
	
	public int vehiclesQTY = 1;
	
	public float position01;
	public float position02;
	public float position03;
	
	void Start()
	{
		Emitter();
	}

	void Emitter()
	{
		if(Random.Range(1,4) < 2 && Controller.canPlay)
		{
		GameObject _vehicle = (GameObject)Instantiate(vehicles[Random.Range(0,vehiclesQTY)]);
		
		Vector3 _pos = _vehicle.transform.position;
		_pos.x = transform.position.x;
		_vehicle.transform.position = _pos;
		
		Vector3 _posY = _vehicle.transform.position;
		_posY.y = transform.position.y;
		_vehicle.transform.position = _posY;
		
		Vector3 _posZ = _vehicle.transform.position;
		_posZ.z = transform.position.z;
		_vehicle.transform.position = _posZ;
		}
	}
}
