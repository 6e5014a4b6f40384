using System;
using System.IO;
using System.Linq;
using UnityEngine;

public class PromptTests : SceneTest
{
	/// <summary>
	/// Resolved four folders up from the test binaries, so it depends on the build output layout.
	/// </summary>
	static readonly string Server = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../stubs/www"));
	/// <summary>
	/// The expected link, read from the same file the prompt downloads.
	/// </summary>
	readonly string link = File.ReadAllText(Path.Combine(Server, "CrossPromotion.txt"));

	static void Serve(string address = null)
	{
		Environment.SetEnvironmentVariable("WWW_BASE_URL", address ?? new Uri(Server).AbsoluteUri);
	}

	static GameObject Part(GameObject prompt, string name, float x, params Type[] components)
	{
		GameObject part = Child(prompt, name, components);
		// Insets start at x and are 100 wide, so parts at 0, 200 and 400 do not overlap.
		if (part.GetComponent<GUITexture>() != null) part.GetComponent<GUITexture>().pixelInset = new Rect(x, 0, 100, 100);
		GUI_Texture_Multiplescreens button = part.GetComponent<GUI_Texture_Multiplescreens>();
		if (button != null) { button.xPositionPortrait = x; button.xSizePortrait = 960; button.ySizePortrait = 1080; }
		return part;
	}

	static Texture2D ExitPrompt()
	{
		GameObject prompt = Make("QuestionExit");
		Part(prompt, "Download", 0, typeof(GUITexture), typeof(Question_Exit_Download));
		Part(prompt, "Exit", 200, typeof(GUITexture), typeof(Question_Exit_Exit));
		GUITexture frame = Part(prompt, "Frame", 400, typeof(GUITexture), typeof(Question_Exit_Frame)).GetComponent<GUITexture>();
		// The frame's texture is returned so the test can compare the bytes later written into it.
		return (Texture2D)(frame.texture = new Texture2D());
	}

	static GameObject EntryPrompt(string name)
	{
		GameObject prompt = Make(name);
		Part(prompt, "Yes", 0, typeof(AudioSource), typeof(GUI_Texture_Multiplescreens), typeof(Entry_CrossPromotion_Button_Yes));
		Part(prompt, "No", 960, typeof(AudioSource), typeof(GUI_Texture_Multiplescreens), typeof(Entry_CrossPromotion_Button_No));
		Part(prompt, "Download", 0, typeof(GUITexture), typeof(CrossPromotion_Download));
		// One step starts the prompt's scripts before the caller sends input.
		Engine.Step(Frame);
		return prompt;
	}

	[Fact]
	public void TheExitPromptFetchesItsLinkAndOnceARunItsFrameAndTapsQuitOrOpenTheLink()
	{
		Serve();
		Texture2D frame = ExitPrompt();
		Engine.Step(Frame);
		Assert.True(Controller.question);
		Downloads();
		Assert.Equal(link, Controller.crossPromotionTxt);
		Assert.Equal(File.ReadAllBytes(Path.Combine(Server, "Question_02_Frame.png")), frame.data);
		// A tap at 250 lands on Exit (inset from 200) and one at 50 on Download (inset from 0),
		// giving Quit then OpenURL in that order.
		Touch(250, 50);
		Touch(50, 50);
		Assert.Equal(new[] { "Quit", "OpenURL " + link }, Engine.calls);
		Assert.False(Controller.question);
		Assert.Equal(0, Count("QuestionExit"));
		// A second prompt in the same run gets no frame data after downloads settle.
		Texture2D second = ExitPrompt();
		Downloads();
		Assert.Null(second.data);
	}

	[Fact]
	public void TextThatIsNoStoreLinkOrAnUnreachableServerLeavesTheLink()
	{
		string before = Controller.crossPromotionTxt, folder = Directory.CreateTempSubdirectory().FullName;
		// Served text that is no store link must leave the link as it was; localhost port 9 then
		// stands for an address that gives no answer.
		File.WriteAllText(Path.Combine(folder, "CrossPromotion.txt"), "<html>not found</html>");
		Serve(new Uri(folder).AbsoluteUri);
		ExitPrompt();
		Downloads();
		Assert.Equal(before, Controller.crossPromotionTxt);
		Serve("http://localhost:9");
		EntryPrompt("Entry");
		Downloads();
		Assert.Equal(before, Controller.crossPromotionTxt);
	}

	[Fact]
	public void AnEntryPromptAppearsAfterOneSecond()
	{
		Entry_CrossPromotion_Instantiate entry = Make<Entry_CrossPromotion_Instantiate>("Entry");
		entry.entry_CrossPromotion_01 = Engine.Prefab(EntryPrompt("Prompt"));
		// All three prompt slots share one prefab, so whichever is chosen the clone is named
		// Prompt(Clone).
		entry.entry_CrossPromotion_02 = entry.entry_CrossPromotion_03 = entry.entry_CrossPromotion_01;
		// 0.98 s is 49 frames, short of one second; two more frames reach 1.02 s and the clone
		// appears.
		Frames(0.98f);
		Assert.Equal(0, Count("Prompt(Clone)"));
		Frames(0.04f);
		Assert.Equal(1, Count("Prompt(Clone)"));
		Assert.True(Controller.showingQuestion);
	}

	[Fact]
	public void YesOpensTheMarketLinkAndNoOrEscapeCloseThePrompt()
	{
		EntryPrompt("Prompt");
		// (100, 400) hits Yes and (400, 400) hits No with the portrait sizes Part gives them.
		Click(100, 400);
		Assert.StartsWith("OpenURL market://", Engine.calls.Single());
		EntryPrompt("Other");
		Click(400, 400);
		EntryPrompt("Third");
		Input.keysUp.Add("escape");
		Engine.Step(Frame);
		Assert.False(Controller.showingQuestion);
		// Yes, No and escape each remove their prompt; only Yes records a call.
		Assert.Equal((0, 0, 0, 1), (Count("Prompt"), Count("Other"), Count("Third"), Engine.calls.Count));
	}

	[Fact]
	public void TheDownloadButtonOpensTheFetchedLinkAndClosesThePrompt()
	{
		Serve();
		EntryPrompt("Prompt");
		Downloads();
		Touch(50, 50);
		Assert.Equal("OpenURL " + link, Engine.calls.Single());
		Assert.Equal(0, Count("Prompt"));
	}
}
