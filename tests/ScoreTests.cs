/*
 * Checks the pause button and the end-of-run score table and its buttons. Table sets a run with
 * given money and objective, distance 1000.7, total money 50 and record 3000, fills a table and
 * waits 0.4 s; tests then read Controller statics, PlayerPrefs, clone counts and the texts of
 * score scripts, and the button test checks loading clones, recorded calls and ad requests.
 */
using System.Linq;
using UnityEngine;

public class ScoreTests : SceneTest
{
	[Fact]
	public void PauseFreezesTheGameOnceAndContinueOrMenuRestoreIt()
	{
		Pause pause = Button("PauseButton", typeof(Pause)).GetComponent<Pause>();
		pause.backGroundPause = Prefab("Pause");
		pause.positionYContinue = 500;
		Click(50, 50);
		// A second click while paused adds no second Pause clone; pausing zeroes time scale and
		// volume.
		Click(50, 50);
		Assert.Equal((0f, 0f, true, 1), (Time.timeScale, AudioListener.volume, Controller.isPaused, Count("Pause(Clone)")));
		// With positionYContinue 500, a click at (300, 200) continues and one at (300, 500) loads
		// MainMenu, restoring time scale and volume.
		Click(300, 200);
		Assert.Equal((1f, 1f, false, 0), (Time.timeScale, AudioListener.volume, Controller.isPaused, Count("Pause(Clone)")));
		Input.mouseDown = true;
		Click(50, 50);
		Assert.Equal(0f, Time.timeScale);
		Click(300, 500);
		Assert.Equal((1f, 1f, "LoadLevel MainMenu"), (Time.timeScale, AudioListener.volume, Engine.calls.Single()));
	}

	static void Table(int money, int objective)
	{
		Controller.money = money;
		Controller.distance = 1000.7f;
		Controller.objective = objective;
		Controller.totalMoney = 50;
		Controller.record = 3000;
		Fill(Make("Table", typeof(GUIText), typeof(ScoreTable_Info_Total)));
		Frames(0.4f);
	}

	[Fact]
	public void AMetObjectiveRaisesTheLevelATopTotalBecomesTheRecordAndTheTableShowsTheRun()
	{
		GUIText[] texts = new[] { typeof(ScoreTable_Info_Score), typeof(ScoreTable_Info_Record), typeof(ScoreTable_Info_TotalMoney), typeof(ScoreTable_Button_Distance) }
			.Select(script => Make<GUIText>("Text", script)).ToArray();
		// Total 4000 reaches objective 4000, so level becomes 2; TotalMoney saves 50 + 4000 =
		// 4050, and 4000 beats record 3000 and is saved.
		Table(3000, 4000);
		Assert.Equal((4000, 4050, 2, 2), (Controller.total, PlayerPrefs.GetInt("TotalMoney"), Controller.level, PlayerPrefs.GetInt("Level")));
		Frames(0.62f);
		Assert.Equal((1, 1, 1, 4000), (Count("levelComplete(Clone)"), Count("nextLevel(Clone)"), Count("newHighScore(Clone)"), PlayerPrefs.GetInt("Record")));
		Assert.Equal(new[] { "$ 3000", "$ 4000", "$ 4050", "1000.7 m" }, texts.Select(text => text.text));
	}

	[Fact]
	public void AMissedObjectiveShowsLevelFailedAndKeepsTheRecord()
	{
		// Money 10 leaves the total short, so level stays 1 and no Record pref is written.
		Table(10, 4000);
		Frames(0.62f);
		Assert.Equal((1, 1, 0, 0), (Count("levelFailed(Clone)"), Count("restart(Clone)"), Count("levelComplete(Clone)"), Count("newHighScore(Clone)")));
		Assert.Equal((1, 0), (Controller.level, PlayerPrefs.GetInt("Record")));
	}

	[Fact]
	public void TheTableButtonsShowTheAdThenTheLoadingScreenOrTheMenu()
	{
		Fill(Button("Next", typeof(ScoreTable_Button_NextLevel)));
		GameObject restart = Fill(Child(Make("Table"), "Restart", typeof(AudioSource), typeof(GUITexture), typeof(ScoreTable_Button_Restart)));
		// Restart's inset starts at 120 and Home and Ranking sit at x 0.5 and 0.75, so clicks at
		// 50, 170, 290 and 410 each hit one button.
		restart.GetComponent<GUITexture>().pixelInset = new Rect(120, 0, 100, 100);
		Fill(Button("Home", typeof(ScoreTable_Button_Home))).transform.position = new Vector3(0.5f, 0);
		AudioSource ranking = Button("Ranking", typeof(ScoreTable_Button_Ranking)).audio;
		ranking.transform.position = new Vector3(0.75f, 0);
		Click(50, 50);
		Assert.Equal((0, 1, false), (Count("Next"), Count("BackGroundLoading(Clone)"), Controller.canShowButtons));
		Click(170, 50);
		Assert.Equal((0, 2), (Count("Table"), Count("BackGroundLoading(Clone)")));
		Click(410, 50);
		Assert.True(ranking.isPlaying);
		Click(290, 50);
		Assert.Equal("LoadLevel MainMenu", Engine.calls.Single());
		// Three of the four clicks request an ad; Ranking only plays its sound.
		Assert.Equal(3, AdmobAd.Instance().requests.Count);
	}
}
