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
		// Random.Range(1,4) returns 1 to 3, so a vehicle spawns one time in three, once at Start,
		// and only while play is enabled.
		if(Random.Range(1,4) < 2 && Controller.canPlay)
		{
		// The index runs from 0 to vehiclesQTY-1, so vehiclesQTY must not exceed the array length.
		GameObject _vehicles = (GameObject)Instantiate(vehicles[Random.Range(0,vehiclesQTY)]);
		
		float _posX = transform.position.x;
		Vector3 _pos = _vehicles.transform.position;
		_pos.x = _posX;
		_vehicles.transform.position = _pos;
		
		float _posY = transform.position.y;
		Vector3 _poY = _vehicles.transform.position;
		_poY.y = _posY;
		_vehicles.transform.position = _poY;
		
		float _posZ = transform.position.z;
		Vector3 _poZ = _vehicles.transform.position;
		_poZ.z = _posZ;
		_vehicles.transform.position = _poZ;
		}
	}
}
