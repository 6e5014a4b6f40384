/*
 * Asserts the boot Controller's behaviour: it restores saved progress from PlayerPrefs, sets the
 * screen, and loads MainMenu about three seconds in; a fresh install starts at level one; Pitch
 * and PitchAdd set the music pitch; GameEnd loads MainMenu after two seconds.
 */
using UnityEngine;

public class BootTests : SceneTest
{
	static GameObject Boot()
	{
		return Make("Controller", typeof(AudioSource), typeof(Controller));
	}

	[Fact]
	public void BootRestoresProgressAndLoadsMainMenuAfterThreeSeconds()
	{
		PlayerPrefs.SetInt("Level", 3);
		PlayerPrefs.SetInt("Record", 1234);
		PlayerPrefs.SetInt("TotalMoney", 500);
		PlayerPrefs.SetInt("Music", 1);
		PlayerPrefs.SetInt("Rate", 7);
		GameObject boot = Boot();
		// 2.9 s of frames stops short of the three-second wait and the 0.12 s added later passes
		// it, so the LoadLevel has to land between the two checks.
		Frames(2.9f);
		Assert.Equal((3, 1234, 500, 1, 7), (Controller.level, Controller.record, Controller.totalMoney, Controller.music, Controller.Rate));
		Assert.Equal((480, 800, SleepTimeout.NeverSleep), (Screen.width, Screen.height, Screen.sleepTimeout));
		Assert.Empty(Engine.calls);
		Frames(0.12f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Same(boot, GameObject.Find("Controller"));
	}

	[Fact]
	public void AFreshInstallStartsAtLevelOne()
	{
		Controller.level = 4;
		Boot();
		Engine.Step(Frame);
		Assert.Equal(1, Controller.level);
	}

	[Fact]
	public void PitchResetsTheMusicAndPitchAddRaisesIt()
	{
		GameObject boot = Boot();
		boot.audio.pitch = 1.5f;
		boot.SendMessage("Pitch");
		boot.SendMessage("PitchAdd");
		boot.SendMessage("PitchAdd");
		// The 1.5 set first must not survive: the expected 1.004 is what two PitchAdd calls leave
		// after Pitch, compared to five decimals.
		Assert.Equal(1.004f, boot.audio.pitch, 5);
	}

	[Fact]
	public void GameEndLoadsMainMenuAfterTwoSeconds()
	{
		Boot().SendMessage("GameEnd");
		Frames(1.98f);
		Assert.Empty(Engine.calls);
		Frames(0.04f);
		Assert.Equal("LoadLevel MainMenu", Assert.Single(Engine.calls));
	}
}
