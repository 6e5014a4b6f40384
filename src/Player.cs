/*
 * Drives the player's vehicle. Update raises the shared speed cap over time, limits forward pitch
 * and sets front wheel torque by comparing squared velocity with the cap. Jump and Crouch both
 * need canAct, so they cannot overlap. The fall coroutines set fall, which blocks a second crash
 * and keeps a jump from reopening the locks. MoneyAdd100, TimesAdd and MagnetAdd change the shared
 * money, multiplier or magnet state and spawn an effect 0.6 ahead on z.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Player : MonoBehaviour
{
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider BackLeftWheel;
	public WheelCollider BackRightWheel;
	public float speed = 200;
	public int acceleration = 200;
	
	
	public bool canJump = true;
	public bool canCrouch = true;
	public bool canAct = true;
	public bool fall = false;
	
	public AudioClip skateJump;
	public AudioClip skateLand;
	public AudioClip ouch;
	
	/// <summary>
	/// Index 1 to 4 of the next coin clip. It resets to 1 once moneyPitchCount falls below 1.
	/// </summary>
	public int moneyAddPitch = 1;
	/// <summary>
	/// Rises 10 per coin and decays 30 per second. While it stays above 1, each coin plays a higher
	/// clip.
	/// </summary>
	public float moneyPitchCount = 1;
	
	

	public AudioClip moneyAdd01;
	public AudioClip moneyAdd02;
	public AudioClip moneyAdd03;
	public AudioClip moneyAdd04;

	public GameObject scoreTable;
	public GameObject magnetGUI;
	
	public AudioClip magnetSound;
	public AudioClip timesSound;
	
	public GameObject moneyEffect;
	public GameObject timesEffect;
	public GameObject magnetEffect;
	
	public GameObject playerObject;
	public GameObject playerShadow;
	
	public AnimationClip jump01;
	public AnimationClip jump02;
	public AnimationClip jump03;
	public AnimationClip jump04;
	public AnimationClip jump05;
	public AnimationClip crouch01;
	public AnimationClip fall01;
	public AnimationClip fall02;
	
	public float JumpSpeed = 100;
	public float distToGround;
	
	
	/// <summary>
	/// Random animation index from 1 to 5, picked per jump.
	/// </summary>
	public int trick = 1;
	public static bool isJumping;

	void Start ()
	{
		gameObject.transform.name = "Player";
		
		playerObject = GameObject.Find("PlayerObject");
		playerShadow = GameObject.Find("PlayerShadow");
		
		// Levels 1 to 4 all start the cap at 80. Any other level keeps the value
		// Controller.maxSpeed already holds.
		if (Controller.level == 1)
		Controller.maxSpeed = 80;

		if (Controller.level == 2)
		Controller.maxSpeed = 80;

		if (Controller.level == 3)
		Controller.maxSpeed = 80;

		if (Controller.level == 4)
		Controller.maxSpeed = 80;

		canCrouch = true;
		canAct = true;
		fall = false;
		canJump = true;
		// isJumping is static and survives scene loads, so it is cleared here.
		isJumping = false;
	}

	void Update ()
	{
		// The cap grows 2 per second until it reaches 260. From 80 this takes about 90 seconds.
		if (Controller.maxSpeed < 260)
		Controller.maxSpeed += 2 * Time.deltaTime;
		
		// Pitch above 40 degrees is clamped back to 40. A backward tilt reads just under 360 and is
		// left alone.
		if (transform.eulerAngles.x > 40 && transform.eulerAngles.x < 180)
		{
			Vector3 _euler = transform.eulerAngles;
			_euler.x = 40;
			transform.eulerAngles = _euler;
		}

		// This is the squared speed, so the cap is in squared units. A cap of 80 is about 8.9
		// units per second.
		speed = rigidbody.velocity.sqrMagnitude;
		
		// Reverse torque above the cap and forward torque below it keep the speed hovering around
		// the cap.
		if (speed > Controller.maxSpeed)
		{
		FrontLeftWheel.motorTorque = -200;
		FrontRightWheel.motorTorque = -200;
		}
		else
		{
		FrontLeftWheel.motorTorque = 200;
		FrontRightWheel.motorTorque = 200;
		}

		// Example: one coin from 1 gives 11, which falls below 1 in about 0.33 seconds. The next
		// coin then restarts at the first clip.
		if (moneyPitchCount > 1)
		{
			if (moneyPitchCount > -1)
			moneyPitchCount -= 30 * Time.deltaTime;

			if (moneyPitchCount < 1)
			moneyAddPitch = 1;
		}

		if (Controller.canPlay)
		{
			// The default animation plays only while neither a jump nor a crouch holds its lock.
			if (canJump && canCrouch)
			playerObject.animation.Play();

			// GetKey is true every frame space is held, but Jump does nothing while canJump is
			// false, so only one jump starts.
			if(Input.GetKey("space") && Controller.canPlay)
			StartCoroutine("Jump");

			if(Input.GetKeyDown(KeyCode.S) && Controller.canPlay)
			StartCoroutine("Crouch");
			
			// While fallen, the 2 per second growth and this reset keep the cap between 1 and 2,
			// so the reverse torque brakes the vehicle.
			if (fall && Controller.maxSpeed > 2)
			Controller.maxSpeed = 1;
		}
	}

	/// <summary>
	/// The jump takes 0.63 seconds: 0.2 before Trick, 0.1 more before isJumping clears, 0.2 before
	/// landing and 0.13 before the locks reopen.
	/// </summary>
	IEnumerator Jump()
	{
		if (canJump && canAct)
		{
			isJumping = true;
			
			canJump = false;
			canAct = false;

			// The integer form of Random.Range excludes its upper bound, so trick is 1 to 5, one
			// per jump clip.
			trick = Random.Range(1,6);
			
			if (trick == 1)
			playerObject.animation.Play(jump01.name);

			if (trick == 2)
			playerObject.animation.Play(jump02.name);

			if (trick == 3)
			playerObject.animation.Play(jump03.name);

			if (trick == 4)
			playerObject.animation.Play(jump04.name);

			if (trick == 5)
			playerObject.animation.Play(jump05.name);

			playerShadow.animation.Play();

			audio.Stop();
			audio.PlayOneShot(skateJump);

			yield return new WaitForSeconds(0.2f);
			Trick();
			yield return new WaitForSeconds (0.1f);
			
			isJumping = false;
			
			yield return new WaitForSeconds (0.2f);

			// If a crash happened mid-jump, the landing is skipped and the locks stay closed.
			if (!fall)
			{
			audio.PlayOneShot(skateLand);
			// Restarts the audio source's own clip, which was stopped when the jump began.
			audio.Play();

			yield return new WaitForSeconds (0.13f);
			
			canJump = true;
			canAct = true;
			}
		}
	}
	
	/// <summary>
	/// Holds both canCrouch and canAct for 0.63 seconds, so jumps are blocked too.
	/// </summary>
	IEnumerator Crouch()
	{
		if (canCrouch && canAct)
		{
		canCrouch = false;
		canAct = false;
		playerObject.animation.Play(crouch01.name);
		yield return new WaitForSeconds (0.63f);
		canCrouch = true;
		canAct = true;
		}
	}
	
	/// <summary>
	/// Fall needs canJump, so it cannot happen mid-jump. FallUp needs canCrouch, so it cannot
	/// happen mid-crouch. FallUpDown needs only that no fall has happened. Each one sets
	/// playerCrashed, which stops the distance counter, and spawns the score table a second later.
	/// </summary>
	IEnumerator Fall()
	{
		if (canJump && fall == false)
		{
		audio.Stop();
		audio.PlayOneShot(ouch);
		
		canJump = false;
		canCrouch = false;
		playerObject.animation.Play(fall01.name);
		Controller.playerCrashed = true;
		
		// Setting fall stops a later collision from replaying the crash or spawning a second score
		// table.
		fall = true;
		
		yield return new WaitForSeconds (1);
		Instantiate(scoreTable);
		}
	}
	
	IEnumerator FallUp()
	{
		if (canCrouch && fall == false)
		{
		audio.Stop();
		audio.PlayOneShot(ouch);
		
		canJump = false;
		canCrouch = false;
		playerObject.animation.Play(fall02.name);
		Controller.playerCrashed = true;
		
		fall = true;
		
		yield return new WaitForSeconds (1);
		Instantiate(scoreTable);
		}
	}

	IEnumerator FallUpDown()
	{
		if (fall == false)
		{
		audio.Stop();
		audio.PlayOneShot(ouch);
		
		canJump = false;
		canCrouch = false;
		playerObject.animation.Play(fall02.name);
		Controller.playerCrashed = true;
		
		fall = true;
		
		yield return new WaitForSeconds (1);
		Instantiate(scoreTable);
		}
	}

	/// <summary>
	/// Each coin plays the next of four rising clips, staying on the fourth, and adds 10 times the
	/// multiplier. With times at 3, a coin adds 30.
	/// </summary>
	void MoneyAdd100()
	{
		if (moneyAddPitch == 1)
		audio.PlayOneShot(moneyAdd01);

		if (moneyAddPitch == 2)
		audio.PlayOneShot(moneyAdd02);

		if (moneyAddPitch == 3)
		audio.PlayOneShot(moneyAdd03);

		if (moneyAddPitch == 4)
		audio.PlayOneShot(moneyAdd04);

		if (moneyAddPitch < 4)
		moneyAddPitch ++;

		moneyPitchCount += 10;

		Controller.money += 10 * Controller.times;
		
		GameObject _moneyEffect = (GameObject)Instantiate(moneyEffect);
		_moneyEffect.transform.position = transform.position;
		
		Vector3 _pos = _moneyEffect.transform.position;
		_pos.y = transform.position.y;
		_moneyEffect.transform.position = _pos;
		
		Vector3 _posZ = _moneyEffect.transform.position;
		_posZ.z = transform.position.z + 0.6f;
		_moneyEffect.transform.position = _posZ;
	}
	
	/// <summary>
	/// Raises the shared multiplier by one with no upper limit, so later coins are worth more.
	/// </summary>
	void TimesAdd()
	{
		audio.PlayOneShot(timesSound);
		Controller.times ++;
		
		GameObject _timesEffect = (GameObject)Instantiate(timesEffect);
		_timesEffect.transform.position = transform.position;
		
		Vector3 _pos = _timesEffect.transform.position;
		_pos.y = transform.position.y;
		_timesEffect.transform.position = _pos;
		
		Vector3 _posZ = _timesEffect.transform.position;
		_posZ.z = transform.position.z + 0.6f;
		_timesEffect.transform.position = _posZ;
	}
	
	/// <summary>
	/// The sound plays on every pickup, but the GUI and effect spawn only when the magnet is not
	/// already on.
	/// </summary>
	void MagnetAdd()
	{
		audio.PlayOneShot(magnetSound);

		if (Controller.magnet == false)
		{
		Instantiate(magnetGUI);
		Controller.magnet = true;
		
		GameObject _magnetEffect = (GameObject)Instantiate(magnetEffect);
		_magnetEffect.transform.position = transform.position;
		
		Vector3 _pos = _magnetEffect.transform.position;
		_pos.y = transform.position.y;
		_magnetEffect.transform.position = _pos;
		
		Vector3 _posZ = _magnetEffect.transform.position;
		_posZ.z = transform.position.z + 0.6f;
		_magnetEffect.transform.position = _posZ;
		}
	}
	
	void Trick(){}
}
