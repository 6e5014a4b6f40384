using System;
using System.IO;
using System.Linq;
using UnityEngine;

public class PromptTests : SceneTest
{
	static readonly string Server = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../stubs/www"));
	readonly string link = File.ReadAllText(Path.Combine(Server, "CrossPromotion.txt"));
	readonly string before = Controller.crossPromotionTxt;

	static void Serve(string address)
	{
		Environment.SetEnvironmentVariable("WWW_BASE_URL", address);
	}

	static GameObject Part(GameObject prompt, string name, float x, params Type[] components)
	{
		GameObject part = Child(prompt, name, components);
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
		return (Texture2D)(frame.texture = new Texture2D());
	}

	static GameObject EntryPrompt(string name)
	{
		GameObject prompt = Make(name);
		Part(prompt, "Yes", 0, typeof(AudioSource), typeof(GUI_Texture_Multiplescreens), typeof(Entry_CrossPromotion_Button_Yes));
		Part(prompt, "No", 960, typeof(AudioSource), typeof(GUI_Texture_Multiplescreens), typeof(Entry_CrossPromotion_Button_No));
		Part(prompt, "Download", 0, typeof(GUITexture), typeof(CrossPromotion_Download));
		Part(prompt, "Frame", 0, typeof(Entry_CrossPromotion_Button_Frame));
		Engine.Step(Frame);
		return prompt;
	}

	[Fact]
	public void TheExitPromptFetchesItsLinkAndFrameAndATapOpensTheLink()
	{
		Serve(new Uri(Server).AbsoluteUri);
		Texture2D frame = ExitPrompt();
		Engine.Step(Frame);
		Assert.True(Controller.question);
		Downloads();
		Assert.Equal(link, Controller.crossPromotionTxt);
		Assert.Equal(File.ReadAllBytes(Path.Combine(Server, "Question_02_Frame.png")), frame.data);
		Touch(50, 50);
		Assert.Equal("OpenURL " + link, Engine.calls.Single());
		Assert.False(Controller.question);
		Assert.Equal(0, Count("QuestionExit"));
	}

	[Fact]
	public void TheExitButtonQuits()
	{
		ExitPrompt();
		Touch(250, 50);
		Assert.Equal("Quit", Engine.calls.Single());
		Assert.False(Controller.question);
	}

	[Fact]
	public void TheFrameImageIsFetchedOnlyOnceARun()
	{
		Serve(new Uri(Server).AbsoluteUri);
		ExitPrompt();
		Downloads();
		Texture2D second = ExitPrompt();
		Downloads();
		Assert.Null(second.data);
	}

	[Fact]
	public void TextThatIsNoStoreLinkOrAnUnreachableServerLeavesTheLink()
	{
		string folder = Directory.CreateTempSubdirectory().FullName;
		File.WriteAllText(Path.Combine(folder, "CrossPromotion.txt"), "<html>not found</html>");
		Serve(new Uri(folder).AbsoluteUri);
		ExitPrompt();
		EntryPrompt("Entry");
		Downloads();
		Assert.Equal(before, Controller.crossPromotionTxt);
		Serve("http://localhost:9");
		ExitPrompt();
		EntryPrompt("Entry");
		Downloads();
		Assert.Equal(before, Controller.crossPromotionTxt);
	}

	[Fact]
	public void AnEntryPromptAppearsAfterOneSecond()
	{
		Entry_CrossPromotion_Instantiate entry = Make("Entry", typeof(Entry_CrossPromotion_Instantiate)).GetComponent<Entry_CrossPromotion_Instantiate>();
		entry.entry_CrossPromotion_01 = Engine.Prefab(EntryPrompt("Prompt"));
		entry.entry_CrossPromotion_02 = entry.entry_CrossPromotion_03 = entry.entry_CrossPromotion_01;
		Frames(0.98f);
		Assert.Equal(0, Count("Prompt(Clone)"));
		Frames(0.04f);
		Assert.Equal(1, Count("Prompt(Clone)"));
		Assert.True(Controller.showingQuestion);
	}

	[Fact]
	public void YesOpensTheMarketLinkAndClosesThePrompt()
	{
		EntryPrompt("Prompt");
		Click(100, 400);
		Assert.StartsWith("OpenURL market://", Engine.calls.Single());
		Assert.False(Controller.showingQuestion);
		Assert.Equal(0, Count("Prompt"));
	}

	[Fact]
	public void NoOrEscapeClosesThePrompt()
	{
		EntryPrompt("Prompt");
		Click(400, 400);
		EntryPrompt("Other");
		Input.keysUp.Add("escape");
		Engine.Step(Frame);
		Assert.False(Controller.showingQuestion);
		Assert.Equal((0, 0), (Count("Prompt"), Count("Other")));
		Assert.Empty(Engine.calls);
	}

	[Fact]
	public void TheDownloadButtonOpensTheFetchedLinkAndClosesThePrompt()
	{
		Serve(new Uri(Server).AbsoluteUri);
		EntryPrompt("Prompt");
		Downloads();
		Touch(50, 50);
		Assert.Equal("OpenURL " + link, Engine.calls.Single());
		Assert.Equal(0, Count("Prompt"));
	}
}
