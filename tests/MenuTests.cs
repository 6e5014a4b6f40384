/*
 * Checks the menu, selection and config scripts by building small scenes and driving them with
 * taps, clicks, swipes and keys. The constructor puts a Controller with an AudioSource in every
 * scene, marks that music as playing and steps one frame, so the music tests can see it stop and
 * start again. Each test adds only the buttons it needs, feeds input, steps frames and asserts on
 * Controller statics, PlayerPrefs, sound state, the engine's recorded calls or how many named
 * objects exist.
 */
using UnityEngine;

public class MenuTests : SceneTest
{
	readonly AudioSource music;

	public MenuTests()
	{
		music = Make("Controller", typeof(AudioSource), typeof(Controller)).audio;
		music.isPlaying = true;
		Engine.Step(Frame);
	}

	[Fact]
	public void PlayLoadsTheFirstLevel()
	{
		AudioSource sound = Button("Play", typeof(MainMenu_Button_Play)).audio;
		// (50, 50) lands inside the 100x100 inset that Button gives at the corner, which is the
		// tap point used throughout this class.
		Touch(50, 50);
		Assert.True(sound.isPlaying);
		Assert.Contains("LoadLevel Level_01", Engine.calls);
	}

	[Fact]
	public void PlayExitAndSelectionPlayIgnoreTouchesOnlyWhileTheQuestionIsUp()
	{
		Button("Play", typeof(MainMenu_Button_Play));
		Button("Exit", typeof(MainMenu_Button_Exit));
		AudioSource go = Fill(Button("Go", typeof(Selection_Button_Play))).audio;
		// With the question flag up, a tap and an escape both reach the buttons but must record no
		// engine call and spawn no loading clone.
		Controller.question = true;
		Touch(50, 50);
		Input.keysDown.Add("escape");
		Engine.Step(Frame);
		Assert.Empty(Engine.calls);
		Assert.Equal(0, Count("loading(Clone)"));
		// Clearing the flag lets the same tap through, and the filled Go button then plays its
		// sound.
		Controller.question = false;
		Touch(50, 50);
		Assert.True(go.isPlaying);
	}

	[Fact]
	public void TheMusicButtonTogglesAndSavesTheMusic()
	{
		Button("Music", typeof(MainMenu_Button_Music));
		GUITexture noMusic = Make<GUITexture>("NoMusic", typeof(MainMenu_Button_Music_No));
		// Music value 1 means off here: after the first click the source has stopped, the pref
		// holds 1 and NoMusic shows; the second click reverses all four.
		Click(50, 50);
		Engine.Step(Frame);
		Assert.Equal((1, false, 1, true), (Controller.music, music.isPlaying, PlayerPrefs.GetInt("Music"), noMusic.enabled));
		Click(50, 50);
		Engine.Step(Frame);
		Assert.Equal((0, true, 0, false), (Controller.music, music.isPlaying, PlayerPrefs.GetInt("Music"), noMusic.enabled));
	}

	[Fact]
	public void TheConfigMusicButtonStopsAndPlaysTheMusic()
	{
		GUI_Texture_Multiplescreens button = Make<GUI_Texture_Multiplescreens>("Config", typeof(AudioSource), typeof(Config_Button_Music));
		// This button has no GUITexture, so its hit area comes from these portrait sizes.
		button.xSizePortrait = 1920;
		button.ySizePortrait = 1080;
		Click(50, 50);
		Assert.Equal((1, false, 1), (Controller.music, music.isPlaying, PlayerPrefs.GetInt("Music")));
		Click(50, 50);
		Assert.Equal((0, true, 0), (Controller.music, music.isPlaying, PlayerPrefs.GetInt("Music")));
	}

	[Fact]
	public void ExitQuitsOnATapOrEscape()
	{
		Button("Exit", typeof(MainMenu_Button_Exit));
		Touch(50, 50);
		Input.keysDown.Add("escape");
		Engine.Step(Frame);
		// A tap and an escape each quit, so two Quit calls are recorded.
		Assert.Equal(new[] { "Quit", "Quit" }, Engine.calls);
	}

	/// <summary>
	/// Returns the running total of presses, so each assert in the test sees the count so far, not
	/// just this click.
	/// </summary>
	static int Presses(GUI_Texture_Multiplescreens button, float x, float y)
	{
		Click(x, y);
		return button.GetComponent<Pressed>().count;
	}

	[Fact]
	public void TheScaledButtonUsesThePortraitRectUnless800WideOrLandscape()
	{
		GUI_Texture_Multiplescreens button = Make<GUI_Texture_Multiplescreens>("Button", typeof(Pressed));
		button.xPositionPortrait = 200;
		button.yPositionPortrait = 100;
		button.xSizePortrait = button.xSizeLandScape = 400;
		button.ySizePortrait = button.ySizeLandScape = 200;
		button.xPositionLandScape = 1000;
		Screen.SetResolution(960, 540, true);
		Assert.Equal(1, Presses(button, 150, 540 - 75));
		Assert.Equal(1, Presses(button, 550, 540 - 25));
		Screen.SetResolution(800, 480, true);
		Assert.Equal(2, Presses(button, 450, 470));
		Screen.SetResolution(960, 540, true);
		Screen.orientation = ScreenOrientation.LandscapeRight;
		Assert.Equal(3, Presses(button, 550, 540 - 25));
	}

	/// <summary>
	/// Receives the Button message by name, since the method is private; count is the number of
	/// presses seen.
	/// </summary>
	class Pressed : MonoBehaviour
	{
		public int count;

		void Button()
		{
			count++;
		}
	}

	[Fact]
	public void ShareSpawnsTheShareScreen()
	{
		ButtonShare share = Fill(Make("Share", typeof(AudioSource), typeof(ButtonShare))).GetComponent<ButtonShare>();
		Click(250, 800 - 250);
		// A press plays the sound, turns off Controller.canShowButtons and spawns one Share clone.
		Assert.True(share.audio.isPlaying);
		Assert.False(Controller.canShowButtons);
		Assert.Equal(1, Count("Share(Clone)"));
	}

	[Fact]
	public void ASwipeChangesThePlayer02SecondsLaterAndTheCameraGlides()
	{
		CameraMenuSelect camera = Make<CameraMenuSelect>("Camera");
		camera.target = Make("Target");
		camera.target.transform.position = new Vector3(10, 0, 0);
		// A 200-pixel leftward swipe changes the player only after 0.2 s: at 0.16 s (8 frames) it
		// is still 1, at 0.2 s (10 frames) it is 2, and the camera gliding toward the target at x
		// 10 has reached 0.48.
		Swipe(-200, 20);
		Frames(0.16f);
		Assert.Equal(1, Controller.player);
		Frames(0.04f);
		Assert.Equal(2, Controller.player);
		Assert.Equal(0.48f, camera.transform.position.x, 3);
		Swipe(200, 20);
		Frames(0.2f);
		Assert.Equal(1, Controller.player);
	}

	[Fact]
	public void SwipesKeepThePlayerWithin1To4()
	{
		// Player 1 stays 1 on a rightward swipe, and player 4 stays 4 on a leftward one.
		Make<CameraMenuSelect>("Camera").target = Make("Target");
		Swipe(200, 20);
		Frames(0.3f);
		Assert.Equal(1, Controller.player);
		Controller.player = 4;
		Swipe(-200, 20);
		Frames(0.3f);
		Assert.Equal(4, Controller.player);
	}

	[Fact]
	public void SquaresSelectThePlayerAndTheSelectorBlinksOverIt()
	{
		Button("P1", typeof(Selection_SelectorSquareP1));
		Button("P2", typeof(Selection_SelectorSquareP2)).transform.position = new Vector3(0.5f, 0);
		GameObject selector = Make("Selector", typeof(GUITexture), typeof(Selection_Selector));
		// Clicking at x 290 picks P2, placed at x 0.5; the selector moves to 0.72 and shows.
		Click(290, 50);
		Engine.Step(Frame);
		Assert.Equal((2, 0.72f, true), (Controller.player, selector.transform.position.x, selector.GetComponent<GUITexture>().enabled));
		// Holding the mouse on P1 selects it; after 0.3 s the selector sits at 0.24 with its
		// texture hidden, and 0.3 s later it shows again, which is the blink.
		Input.mousePosition = new Vector3(50, 50);
		Input.mouseDown = true;
		Frames(0.3f);
		Assert.Equal((1, 0.24f, false), (Controller.player, selector.transform.position.x, selector.GetComponent<GUITexture>().enabled));
		Frames(0.3f);
		Assert.True(selector.GetComponent<GUITexture>().enabled);
	}
}
