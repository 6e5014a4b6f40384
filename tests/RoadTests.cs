/*
 * Checks the road: section spawning and removal, block and object spawners, crossing vehicles,
 * vehicle speed control, side walls, the HUD and small effects. The constructor places a
 * Player-tagged collider at (1, 2, 3) for triggers to meet, and adds a disabled Controller with an
 * AudioSource so spawners can reach its source while its own Update stays off. Tests then make one
 * script at a time, step frames and check clone counts, positions, torques and texts.
 */
using System;
using System.Linq;
using UnityEngine;

public class RoadTests : SceneTest
{
	readonly Collider player;

	public RoadTests()
	{
		player = Make<Collider>("Player");
		player.tag = "Player";
		player.transform.position = new Vector3(1, 2, 3);
		Make<Controller>("Controller", typeof(AudioSource)).enabled = false;
	}

	LevelCreator Section()
	{
		GameObject section = Make("Section");
		// Sections sit at (0, 10, 100); the spawned one is checked against that.
		section.transform.position = new Vector3(0, 10, 100);
		// Filled prefab fields make the spawned section named level01(Clone).
		return Fill(Child(section, "Trigger", typeof(Collider), typeof(LevelCreator))).GetComponent<LevelCreator>();
	}

	[Fact]
	public void EnteringASectionSpawnsTheNextOnce()
	{
		LevelCreator trigger = Section();
		Engine.Step(Frame);
		Engine.Meet(trigger.collider, player);
		Engine.Step(Frame);
		// A second contact spawns nothing more; the one section lands at y -3.825, z 158.2722.
		Engine.Meet(trigger.collider, player);
		Vector3 next = GameObject.Find("level01(Clone)").transform.position;
		Assert.Equal((1, -3.825, 158.2722), (Count("level01(Clone)"), Math.Round(next.y, 4), Math.Round(next.z, 4)));
	}

	[Fact]
	public void Level4PicksOneOfThreeSections()
	{
		Controller.level = 4;
		// Twelve level-4 sections with seed 1 must use each of the three prefabs between 1 and 10
		// times.
		for (int i = 0; i < 12; i++) Engine.Meet(Section().collider, player);
		Assert.All(new[] { "level01(Clone)", "level02(Clone)", "level03(Clone)" }, name => Assert.InRange(Count(name), 1, 10));
	}

	[Fact]
	public void ASectionGoesOneSecondAfterThePlayerLeaves()
	{
		Collider city = Child(Make("City"), "Trigger", typeof(Collider), typeof(CityDestructor)).GetComponent<Collider>();
		Collider info = Child(Make("Info"), "Trigger", typeof(Collider), typeof(Loading_Info_)).GetComponent<Collider>();
		// Part reports the player leaving; both are still there after 50 frames and gone one frame
		// later.
		Engine.Part(city, player);
		Engine.Part(info, player);
		Frames(1);
		Assert.Equal((1, 1), (Count("City"), Count("Info")));
		Engine.Step(Frame);
		Assert.Equal((0, 0), (Count("City"), Count("Info")));
	}

	[Fact]
	public void BlockCreatorsSpawnInALaneEachIntervalAndRaiseThePitch()
	{
		ObjectsCreator objects = Make<ObjectsCreator>("Objects");
		RoadBlocksCreator blocks = Make<RoadBlocksCreator>("Blocks");
		objects.roadBlocks = new[] { Prefab("Crate") };
		blocks.roadBlocks = new[] { Prefab("Block") };
		blocks.position01 = 1;
		blocks.position02 = 2;
		blocks.position03 = 3;
		Controller.maxSpeed = 100;
		// At maxSpeed 100 no crate exists by 1.1 s; by 2.22 s there are two crates and one block.
		Frames(1.1f);
		Assert.Equal(0, Count("Crate(Clone)"));
		Frames(1.12f);
		Assert.Equal((2, 1), (Count("Crate(Clone)"), Count("Block(Clone)")));
		Transform block = GameObject.Find("Block(Clone)").transform;
		// The block takes one of the three lane x values at height 0.5, and the Controller pitch
		// reads 1.002.
		Assert.Contains(block.position.x, new[] { 1f, 2f, 3f });
		Assert.Equal(0.5f, block.position.y);
		Assert.Equal(1.002f, GameObject.Find("Controller").audio.pitch, 5);
	}

	[Fact]
	public void FasterRidersGetShorterBlockIntervals()
	{
		RoadBlocksCreator blocks = Make<RoadBlocksCreator>("Blocks");
		// maxSpeed 100, 200 and 250 give both intervals 1, 0.8 and 0.6.
		foreach (var (speed, interval) in new[] { (100f, 1f), (200f, 0.8f), (250f, 0.6f) })
		{
			Controller.maxSpeed = speed;
			Engine.Step(Frame);
			Assert.Equal((interval, interval), (blocks.intervalA, blocks.intervalB));
		}
	}

	[Fact]
	public void TheCrossingEmitterSpawnsAVehicleOneTimeInThreeDuringPlay()
	{
		GameObject[] vehicles = { Prefab("Car") };
		foreach (bool play in new[] { false, true })
		{
			Controller.canPlay = play;
			// The accepted range, 70 to 130, centres on a third of the 300 emitters made while
			// canPlay is on.
			for (int i = 0; i < 300; i++) Make<VehicleCrossingEmitter>("Emitter").vehicles = vehicles;
			Engine.Step(Frame);
		}
		Assert.InRange(Count("Car(Clone)"), 70, 130);
	}

	[Fact]
	public void DestroyColliderIgnoresItsLayerAndDropsItsPhysicsAfterTwoSeconds()
	{
		GameObject thing = Make("Thing", typeof(Rigidbody), typeof(Collider), typeof(DestroyCollider));
		Frames(1.98f);
		// Before 2 s the object is on layer 9 with layer 9 ignoring itself; at 2.02 s its
		// rigidbody and collider are gone.
		Assert.Equal((9, true), (thing.layer, Physics.GetIgnoreLayerCollision(9, 9)));
		Frames(0.04f);
		Assert.Null(thing.GetComponent<Rigidbody>());
		Assert.Null(thing.GetComponent<Collider>());
	}

	[Fact]
	public void SideWallsFollowThePlayer()
	{
		Transform wall = Make("Wall", typeof(SideBlock)).transform;
		wall.position = new Vector3(5, 0, 0);
		// After 0.24 s the wall keeps its x of 5 but takes the player's y and z.
		Frames(0.24f);
		Assert.Equal((5f, 2f, 3f), (wall.position.x, wall.position.y, wall.position.z));
	}

	[Fact]
	public void VehiclesHoldTheirCapAndStopForARoadBlock()
	{
		VehicleSpeedController car = Fill(Make("Car", typeof(Rigidbody), typeof(VehicleSpeedController))).GetComponent<VehicleSpeedController>();
		Collider front = Child(car.gameObject, "Front", typeof(Collider), typeof(FrontDetector)).GetComponent<Collider>();
		Collider block = Make<Collider>("Block");
		block.tag = "RoadBlock";
		// At speed 3 the car drives at 100; once its Front child meets a RoadBlock-tagged collider
		// both wheels brake at -100.
		car.rigidbody.velocity = new Vector3(0, 0, 3);
		Engine.Step(Frame);
		Assert.Equal(100, car.FrontWheel.motorTorque);
		Engine.Meet(front, block);
		Engine.Step(Frame);
		Assert.Equal((-100f, -100f), (car.FrontWheel.motorTorque, car.BackWheel.motorTorque));
	}

	[Fact]
	public void EmittedCarsAreCappedBelowTheRidersLimitFarAheadAndAboveItNear()
	{
		EmitterSpeedController car = Fill(Make("Car", typeof(Rigidbody), typeof(EmitterSpeedController))).GetComponent<EmitterSpeedController>();
		Controller.maxSpeed = 80;
		// With rider limit 80, a car 40 ahead at 8.5 brakes at -100, and 30 ahead it drives at
		// 100.
		car.rigidbody.velocity = new Vector3(0, 0, 8.5f);
		car.transform.position = new Vector3(0, 0, 40);
		Frames(0.24f);
		Assert.Equal(-100, car.FrontWheel.motorTorque);
		car.transform.position = new Vector3(0, 0, 30);
		Engine.Step(Frame);
		Assert.Equal(100, car.BackWheel.motorTorque);
	}

	[Fact]
	public void TheHudShowsDistanceUntilTheCrashAndMoney()
	{
		GUIText distance = Make<GUIText>("Distance", typeof(Controller_Distance));
		GUIText money = Make<GUIText>("Money", typeof(Controller_Money));
		Controller.money = 30;
		// Distance counts for one second and stops at the crash, showing 20.0; money shows $ 30.
		Frames(1);
		Controller.playerCrashed = true;
		Frames(1);
		Assert.Equal(("20.0", "$ 30"), (distance.text, money.text));
	}

	[Fact]
	public void AStarGrowsAndGoesAndAGifShowsFramesByTime()
	{
		Transform star = Make("Star", typeof(Star)).transform;
		AnimateGif gif = Make<AnimateGif>("Gif", typeof(GUITexture));
		gif.frames = Enumerable.Range(0, 8).Select(i => new Texture()).ToArray();
		// The star reaches scale 1.06 at 0.06 s and is gone by 0.1 s; the gif shows its last of
		// eight frames by 2.38 s.
		Frames(0.06f);
		Assert.Equal(1.06f, star.localScale.x, 4);
		Frames(0.04f);
		Assert.Equal(0, Count("Star"));
		Frames(2.28f);
		Assert.Same(gif.frames[7], gif.guiTexture.texture);
	}
}
