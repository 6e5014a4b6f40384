/*
 * Checks the rider: wheel torque and tilt limits, steering, jumps, crouches, pickups, the magnet
 * and crashes. The constructor builds a tagged rider with Player and PlayerHandle, fills its empty
 * clip, wheel and prefab fields with objects named after them, sets canPlay and steps once. Sounds
 * reads the one-shot clip names played on the rider's source, so sound asserts compare field
 * names. Hit and Take make an obstacle or a pickup trigger and report its contact with the rider's
 * collider.
 */
using System;
using System.Linq;
using UnityEngine;

public class RideTests : SceneTest
{
	readonly Player rider;
	readonly Animation body, shadow;

	public RideTests()
	{
		// Nothing links these to the rider here except their names.
		body = Make("PlayerObject", typeof(Animation)).animation;
		shadow = Make("PlayerShadow", typeof(Animation)).animation;
		rider = Fill(Make("Rider", typeof(AudioSource), typeof(Rigidbody), typeof(Collider), typeof(Player), typeof(PlayerHandle))).GetComponent<Player>();
		rider.tag = "Player";
		// The score table is a filled prefab so a crash can clone it.
		rider.scoreTable = Fill(Prefab("ScoreTable", typeof(GUIText), typeof(ScoreTable_Info_Total)));
		Controller.canPlay = true;
		Engine.Step(Frame);
	}

	string[] Sounds()
	{
		return rider.audio.oneShots.Select(clip => clip.name).ToArray();
	}

	void Hit(string fall)
	{
		Obstacle block = Make<Obstacle>("Block", typeof(Collider));
		// fall picks the crash kind: Fall is a low block a jump clears, FallUp a high bar a crouch
		// clears.
		block.fall = fall;
		Engine.Meet(block.collider, rider.collider);
	}

	void Take(string name, Type script)
	{
		// The pickup script sits on a Trigger child, so taking it can remove the named parent; the
		// step after contact lets it finish.
		Engine.Meet(Child(Make(name), "Trigger", typeof(Collider), script).GetComponent<Collider>(), rider.collider);
		Engine.Step(Frame);
	}

	[Fact]
	public void TheFrontWheelsHoldTheRiderToALimitGrowingTo260UntilACrash()
	{
		rider.rigidbody.velocity = new Vector3(0, 0, 9);
		// A 60-degree pitch is held to 40 with the front wheels at -200; at -5 (read back as 355)
		// the torque is +200.
		rider.transform.eulerAngles = new Vector3(60, 0);
		Engine.Step(Frame);
		Assert.Equal((-200f, -200f), (rider.FrontLeftWheel.motorTorque, rider.FrontRightWheel.motorTorque));
		Assert.Equal(40, rider.transform.eulerAngles.x);
		Frames(1);
		// One second (50 frames) of riding brings maxSpeed to 82.08; from 259.99 it stops within
		// 260.05, and a FallUpDown crash drops it to 1.
		Assert.Equal(82.08f, Controller.maxSpeed, 2);
		rider.transform.eulerAngles = new Vector3(-5, 0);
		Engine.Step(Frame);
		Assert.Equal((200f, 200f, 355f), (rider.FrontLeftWheel.motorTorque, rider.FrontRightWheel.motorTorque, rider.transform.eulerAngles.x));
		Controller.maxSpeed = 259.99f;
		Frames(1);
		Assert.InRange(Controller.maxSpeed, 260, 260.05f);
		Hit("FallUpDown");
		Engine.Step(Frame);
		Assert.Equal(1, Controller.maxSpeed);
	}

	[Fact]
	public void TiltOrMouseSteersTheWheelsAndBody()
	{
		PlayerHandle handle = rider.GetComponent<PlayerHandle>();
		Input.acceleration = new Vector3(0, 0.5f);
		Engine.Step(Frame);
		// Tilt 0.5 turns wheel and body to 356, that is -4 degrees; with mouse on, Mouse X 0.5
		// gives 8 degrees on the wheel and 8/1.5 on the body.
		Assert.Equal(356, handle.leftWheel.transform.eulerAngles.y, 3);
		Assert.Equal(356, body.transform.eulerAngles.y, 3);
		handle.mouse = true;
		Input.axes["Mouse X"] = 0.5f;
		Engine.Step(Frame);
		Assert.Equal(8, handle.rightWheel.transform.eulerAngles.y, 3);
		Assert.Equal(8 / 1.5f, body.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void SpaceJumpsWithATrickAndLocksActionsFor063Seconds()
	{
		Input.keys.Add("space");
		Engine.Step(Frame);
		// The jump plays one of jump01 to jump05 and skateJump, ends by 0.32 s, and skateLand has
		// played by 0.52 s.
		Assert.True(Player.isJumping);
		Assert.Matches("^jump0[1-5]$", body.playing);
		Assert.NotNull(shadow.playing);
		Assert.Equal(new[] { "skateJump" }, Sounds());
		Frames(0.3f);
		Assert.False(Player.isJumping);
		Frames(0.2f);
		Assert.Equal(new[] { "skateJump", "skateLand" }, Sounds());
		// Space and s at 0.54 s fall in the lock, so the sound count stays 2 and a jump clip still
		// plays; 0.12 s more reaches 0.68 s, past 0.63, so s then crouches.
		Input.keys.Add("space");
		Input.keysDown.Add("s");
		Engine.Step(Frame);
		Assert.Equal(2, Sounds().Length);
		Assert.StartsWith("jump0", body.playing);
		Frames(0.12f);
		Input.keysDown.Add("s");
		Engine.Step(Frame);
		Assert.Equal("crouch01", body.playing);
	}

	[Fact]
	public void SwipesJumpAndCrouch()
	{
		// A mostly upward swipe jumps; 0.7 s later, clear of the lock, a downward one crouches.
		Swipe(10, 200);
		Assert.True(Player.isJumping);
		Frames(0.7f);
		Swipe(10, -200);
		Assert.Equal("crouch01", body.playing);
	}

	[Fact]
	public void NothingStartsBeforePlay()
	{
		Controller.canPlay = false;
		// Cleared first so anything the constructor's step began does not count.
		body.playing = null;
		Input.keys.Add("space");
		Engine.Step(Frame);
		Input.keysDown.Add("s");
		Engine.Step(Frame);
		Assert.Null(body.playing);
		Assert.Empty(Sounds());
	}

	[Fact]
	public void CoinsPayTenTimesTheMultiplierWithAClimbingSound()
	{
		// Times sets the multiplier to 2, so each coin adds 10 x 2 = 20 and two coins make 40; the
		// sound climbs 01 to 02 and restarts at 01 after 0.8 s without coins.
		Take("Times", typeof(TimesAdd));
		Take("Coin", typeof(MoneyAdd));
		Take("Coin", typeof(MoneyAdd));
		Assert.Equal((2, 40), (Controller.times, Controller.money));
		Assert.Equal(new[] { "timesSound", "moneyAdd01", "moneyAdd02" }, Sounds());
		Assert.Equal((0, 0, 2), (Count("Coin"), Count("Times"), Count("moneyEffect(Clone)")));
		Frames(0.8f);
		Take("Coin", typeof(MoneyAdd));
		Assert.Equal("moneyAdd01", Sounds().Last());
	}

	[Fact]
	public void CoinsAreNotTakenMidJumpUnlessTheMagnetIsOn()
	{
		// Mid-jump a coin stays and pays nothing; with the magnet on it pays 10 at multiplier 1.
		Player.isJumping = true;
		Take("Coin", typeof(MoneyAdd));
		Assert.Equal((0, 1), (Controller.money, Count("Coin")));
		Controller.magnet = true;
		Take("Coin", typeof(MoneyAdd));
		Assert.Equal(10, Controller.money);
	}

	[Fact]
	public void AMagnetSpawnsItsBarOnceAndPullsNearCoins()
	{
		Transform near = Make("Near", typeof(Money)).transform;
		Transform far = Make("Far", typeof(Money)).transform;
		near.position = new Vector3(0, 0, 3);
		far.position = new Vector3(0, 0, 5);
		// A second magnet adds no second bar or effect; over 0.1 s the coin 3 ahead is pulled to
		// 1.6 while the one 5 ahead stays.
		Take("Magnet", typeof(MagnetAdd));
		Take("Magnet", typeof(MagnetAdd));
		Assert.True(Controller.magnet);
		Assert.Equal((1, 1), (Count("magnetGUI(Clone)"), Count("magnetEffect(Clone)")));
		Frames(0.1f);
		Assert.Equal(1.6f, near.position.z, 3);
		Assert.Equal(5, far.position.z);
	}

	[Fact]
	public void TheCountdownEndsTheMagnetAfter10SecondsAndTheBarAfterAbout18()
	{
		GUIText count = Child(Make("Magnet"), "Count", typeof(GUIText), typeof(MagnetController)).GetComponent<GUIText>();
		Animation bar = Fill(Make("Bar", typeof(Animation), typeof(MagnetGUI))).animation;
		// 1.04 s shows 9, and by 10.04 s the Magnet object is gone and the flag cleared.
		Frames(1.04f);
		Assert.Equal("9", count.text);
		Frames(9);
		Assert.Equal((0, false), (Count("Magnet"), Controller.magnet));
		// The bar keeps its own time: with the flag set again it holds at 18.34 s, and by 18.74 s
		// the bar is gone, the flag off and magnetGUIEnd playing.
		Controller.magnet = true;
		Frames(8.3f);
		Assert.True(Controller.magnet);
		Frames(0.4f);
		Assert.Equal((0, false, "magnetGUIEnd"), (Count("Bar"), Controller.magnet, bar.playing));
	}

	[Fact]
	public void ALowBlockCrashesARiderOnTheGroundOnceAndTheTableShowsTheRun()
	{
		Controller.money = 40;
		Controller.distance = 12.5f;
		// Hit while on the ground; a second hit 0.5 s later adds no sound, the table clones by
		// 1.02 s and one frame later shows $ 52 for this run.
		Hit("Fall");
		Assert.True(Controller.playerCrashed);
		Assert.Equal("fall01", body.playing);
		Assert.Equal("ouch", Sounds().Last());
		Frames(0.5f);
		Hit("FallUpDown");
		Assert.Single(Sounds());
		Frames(0.52f);
		Assert.Equal(1, Count("ScoreTable(Clone)"));
		Engine.Step(Frame);
		Assert.Equal("$ 52", GameObject.Find("ScoreTable(Clone)").GetComponent<GUIText>().text);
	}

	[Fact]
	public void JumpsClearLowBlocksAndCrouchesHighBars()
	{
		// Mid-jump a Fall block is cleared and mid-crouch a FallUp bar; 0.7 s after the crouch,
		// standing, FallUp crashes with fall02.
		Input.keys.Add("space");
		Engine.Step(Frame);
		Hit("Fall");
		Assert.False(Controller.playerCrashed);
		Frames(0.7f);
		Input.keysDown.Add("s");
		Engine.Step(Frame);
		Hit("FallUp");
		Assert.False(Controller.playerCrashed);
		Frames(0.7f);
		Hit("FallUp");
		Assert.Equal("fall02", body.playing);
		Assert.True(Controller.playerCrashed);
	}
}
