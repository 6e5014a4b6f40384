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
		Touch(50, 50);
		Assert.True(sound.isPlaying);
		Assert.Contains("LoadLevel Level_01", Engine.calls);
	}

	[Fact]
	public void PlayExitAndSelectionPlayIgnoreTouchesWhileTheQuestionIsUp()
	{
		Button("Play", typeof(MainMenu_Button_Play));
		Button("Exit", typeof(MainMenu_Button_Exit));
		Fill(Button("Go", typeof(Selection_Button_Play)));
		Controller.question = true;
		Touch(50, 50);
		Input.keysDown.Add("escape");
		Engine.Step(Frame);
		Assert.Empty(Engine.calls);
		Assert.Equal(0, Count("loading(Clone)"));
	}

	[Fact]
	public void TheMusicButtonTogglesAndSavesTheMusic()
	{
		Button("Music", typeof(MainMenu_Button_Music));
		GUITexture noMusic = Make("NoMusic", typeof(GUITexture), typeof(MainMenu_Button_Music_No)).GetComponent<GUITexture>();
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
		GUI_Texture_Multiplescreens button = Make("Config", typeof(AudioSource), typeof(GUI_Texture_Multiplescreens), typeof(Config_Button_Music)).GetComponent<GUI_Texture_Multiplescreens>();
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
		Assert.Equal(new[] { "Quit", "Quit" }, Engine.calls);
	}

	static int Presses(GUI_Texture_Multiplescreens button, float x, float y)
	{
		Click(x, y);
		return button.GetComponent<Pressed>().count;
	}

	[Fact]
	public void TheScaledButtonUsesThePortraitRectOnAPortraitScreen()
	{
		GUI_Texture_Multiplescreens button = Make("Button", typeof(GUI_Texture_Multiplescreens), typeof(Pressed)).GetComponent<GUI_Texture_Multiplescreens>();
		Screen.SetResolution(960, 540, true);
		button.xPositionPortrait = 200;
		button.yPositionPortrait = 100;
		button.xSizePortrait = 400;
		button.ySizePortrait = 200;
		Assert.Equal(1, Presses(button, 150, 540 - 75));
		Assert.Equal(1, Presses(button, 350, 540 - 75));
	}

	[Fact]
	public void TheScaledButtonUsesTheLandscapeRectOn800WideOrLandscapeScreens()
	{
		GUI_Texture_Multiplescreens button = Make("Button", typeof(GUI_Texture_Multiplescreens), typeof(Pressed)).GetComponent<GUI_Texture_Multiplescreens>();
		button.xPositionLandScape = 960;
		button.xSizeLandScape = 960;
		button.ySizeLandScape = 1080;
		Assert.Equal(0, Presses(button, 400, 400));
		Screen.SetResolution(800, 480, true);
		Assert.Equal(1, Presses(button, 500, 400));
		Screen.SetResolution(960, 540, true);
		Screen.orientation = ScreenOrientation.LandscapeRight;
		Assert.Equal(2, Presses(button, 500, 400));
	}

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
		Assert.True(share.audio.isPlaying);
		Assert.False(Controller.canShowButtons);
		Assert.Equal(1, Count("Share(Clone)"));
	}

	static void Swipe(float dx)
	{
		Touch(240, 300, TouchPhase.Began);
		Touch(240 + dx, 320);
	}

	[Fact]
	public void ASwipeChangesThePlayer02SecondsLater()
	{
		Make("Camera", typeof(CameraMenuSelect)).GetComponent<CameraMenuSelect>().target = Make("Target");
		Swipe(-200);
		Frames(0.16f);
		Assert.Equal(1, Controller.player);
		Frames(0.04f);
		Assert.Equal(2, Controller.player);
		Swipe(200);
		Frames(0.2f);
		Assert.Equal(1, Controller.player);
	}

	[Fact]
	public void SwipesKeepThePlayerWithin1To4()
	{
		Make("Camera", typeof(CameraMenuSelect)).GetComponent<CameraMenuSelect>().target = Make("Target");
		Swipe(200);
		Frames(0.3f);
		Assert.Equal(1, Controller.player);
		Controller.player = 4;
		Swipe(-200);
		Frames(0.3f);
		Assert.Equal(4, Controller.player);
	}

	[Fact]
	public void TheCameraGlidesToItsTarget()
	{
		CameraMenuSelect camera = Make("Camera", typeof(CameraMenuSelect)).GetComponent<CameraMenuSelect>();
		camera.target = Make("Target");
		camera.target.transform.position = new Vector3(10, 0, 0);
		Frames(1);
		Assert.Equal(2, camera.transform.position.x, 1);
	}

	[Fact]
	public void SquaresSelectThePlayerAndTheSelectorBlinksOverIt()
	{
		Button("P1", typeof(Selection_SelectorSquareP1));
		Button("P2", typeof(Selection_SelectorSquareP2)).transform.position = new Vector3(0.5f, 0);
		GameObject selector = Make("Selector", typeof(GUITexture), typeof(Selection_Selector));
		Click(290, 50);
		Engine.Step(Frame);
		Assert.Equal((2, 0.72f, true), (Controller.player, selector.transform.position.x, selector.GetComponent<GUITexture>().enabled));
		Input.mousePosition = new Vector3(50, 50);
		Input.mouseDown = true;
		Frames(0.3f);
		Assert.Equal((1, 0.24f, false), (Controller.player, selector.transform.position.x, selector.GetComponent<GUITexture>().enabled));
		Frames(0.3f);
		Assert.True(selector.GetComponent<GUITexture>().enabled);
	}

	[Fact]
	public void PlayOnTheSelectionSpawnsTheLoadingScreen()
	{
		Fill(Button("Go", typeof(Selection_Button_Play)));
		Touch(50, 50);
		Assert.Equal(1, Count("loading(Clone)"));
	}
}
