/*
 * Runs the loading and level-start scripts through frames. Loading spawns one controls clone and
 * one objects clone and loads the level's scene after three seconds, with objective, speed and
 * number texts for each level. Loading_Home returns to MainMenu. A Controller_GamePlay start saves
 * level and Rate and resets the run counters. Message_Ready hands over to Message_Go, which sets
 * canPlay.
 */
using System.Linq;
using UnityEngine;

public class LevelTests : SceneTest
{
	[Fact]
	public void TheLoadingScreenSpawnsItsPartsAndLoadsTheLevelAfterThreeSeconds()
	{
		Controller.level = 2;
		Fill(Make("Loading", typeof(Loading)));
		// 2.98 s and then 0.04 s more bracket the three-second wait, so a LoadLevel that comes
		// early or late fails one of the two asserts.
		Frames(2.98f);
		Assert.Equal((1, 1), (Count("controls(Clone)"), Count("objects(Clone)")));
		Assert.Empty(Engine.calls);
		Frames(0.04f);
		Assert.Equal("LoadLevel Level_02", Engine.calls.Single());
	}

	[Fact]
	public void EachLevelHasItsSceneObjectiveSpeedAndNumber()
	{
		// Each tuple is level, scene suffix, objective text and speed text; levels 0 and 1 both
		// load Level_01 and level 5 reuses Level_04, so the scene is not always the level number.
		foreach (var (level, scene, objective, speed) in new[] { (0, "01", "10.000", "X1"), (1, "01", "4.000", "X2"), (2, "02", "8.000", "X4"), (3, "03", "12.000", "X6"), (4, "04", "20.000", "X8"), (5, "04", "10.000", "X1") })
		{
			Controller.level = level;
			Fill(Make("Loading", typeof(Loading)));
			GUIText info = Make<GUIText>("Info", typeof(Loading_Info_Objective));
			GUIText shown = Make<GUIText>("Speed", typeof(Loading_Info_Speed));
			GUIText number = Make<GUIText>("Level", typeof(Loading_Info_Level));
			Frames(3.02f);
			Assert.Equal(("LoadLevel Level_" + scene, "$ " + objective + " pts", speed), (Engine.calls.Last(), info.text, shown.text));
			Assert.Equal("0" + level, number.text);
		}
		Assert.Equal(20000, Controller.objective);
	}

	[Fact]
	public void LoadingHomeReturnsToTheMainMenuAfterThreeSeconds()
	{
		Make("Loading", typeof(Loading_Home));
		Frames(3.02f);
		Assert.Equal("LoadLevel MainMenu", Engine.calls.Single());
	}

	[Fact]
	public void ALevelStartSavesProgressAndResetsTheRun()
	{
		Controller controller = Make<Controller>("Controller", typeof(AudioSource));
		controller.enabled = false;
		controller.audio.pitch = 1.3f;
		Controller.Rate = 4;
		Controller.money = Controller.total = Controller.times = 5;
		Controller.distance = 9;
		Controller.playerCrashed = Controller.isPaused = Controller.magnet = true;
		Make<Controller_GamePlay>("GamePlay").level = 3;
		Engine.Step(Frame);
		// Rate goes from 4 to 5 both in the static field and in PlayerPrefs, so a level start
		// raises it by one and saves it.
		Assert.Equal((3, 3, 5, 5), (Controller.level, PlayerPrefs.GetInt("Level"), Controller.Rate, PlayerPrefs.GetInt("Rate")));
		Assert.Equal("LoadInterstitialAd", AdmobAd.Instance().requests.Single());
		Assert.Equal(1, controller.audio.pitch);
		Assert.Equal((0, 0, 1, 0f), (Controller.money, Controller.total, Controller.times, Controller.distance));
		Assert.False(Controller.playerCrashed || Controller.isPaused || Controller.magnet);
	}

	[Fact]
	public void ReadyThenGoThenPlay()
	{
		Message_Ready ready = Make<Message_Ready>("Ready", typeof(Animation));
		ready.messageGo = Prefab("Go", typeof(Message_Go));
		Frames(0.42f);
		Assert.Equal(0.5f, ready.transform.position.x);
		Frames(1.4f);
		// By 1.82 s in total Ready is gone and one Go clone exists; after 1.62 s more, Go has set
		// canPlay and is gone as well.
		Assert.Equal((0, 1), (Count("Ready"), Count("Go(Clone)")));
		Frames(1.62f);
		Assert.True(Controller.canPlay);
		Assert.Equal(0, Count("Go(Clone)"));
	}
}
