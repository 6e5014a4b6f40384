/*
 * Draws a text-less button in a 1920 by 1080 design space scaled to the real screen. It keeps
 * separate rectangles for landscape and portrait and turns a press into a Button message to
 * components on the same object.
 */
using UnityEngine;

[System.Serializable]
public class GUI_Texture_Multiplescreens : MonoBehaviour
{
	public float native_width;
	public float native_height;
	
	public float xPositionPortrait;
	public float yPositionPortrait;
	public float xSizePortrait;
	public float ySizePortrait;
	
	public float xPositionLandScape;
	public float yPositionLandScape;
	public float xSizeLandScape;
	public float ySizeLandScape;
	
	public GUISkin guiSkin;
	public GUIStyle style_1;
	
	/// <summary>
	/// GUI calls with lower depth draw on top of those with higher depth.
	/// </summary>
	public int depth ; 
	
	public GUI_Texture_Multiplescreens(){
		native_width = 1920;
		native_height = 1080;

		xPositionPortrait = 1;
		yPositionPortrait = 1;
		xSizePortrait = 1;
		ySizePortrait = 1;

		xPositionLandScape = 1;
		yPositionLandScape = 1;
		xSizeLandScape = 1;
		ySizeLandScape = 1;
		
		depth = 1;
	}

	public void OnGUI()
	{
		GUI.depth =  depth;
		GUI.skin =  guiSkin;
		
		// Scale factors map design units to pixels; e.g. a 480 by 800 screen gives rx = 480/1920 =
		// 0.25 and ry = 800/1080 ≈ 0.74, so shapes stretch when aspect ratios differ.
		var rx = Screen.width / native_width;
    	var ry = Screen.height / native_height;
    	// Every later GUI call in this OnGUI is scaled by this matrix, so the rectangle fields are
    	// in design units, not pixels.
    	GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(rx,ry, 1)); 
		
		// A screen exactly 800 pixels wide uses the landscape rectangle whatever the reported
		// orientation.
		if(Screen.width == 800 || Screen.orientation == ScreenOrientation.Landscape || Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight){
			if (GUI.Button(new Rect (xPositionLandScape, yPositionLandScape, xSizeLandScape, ySizeLandScape), string.Empty, style_1)) SendMessage("Button", SendMessageOptions.DontRequireReceiver);
		} else {
			if (GUI.Button(new Rect (xPositionPortrait, yPositionPortrait, xSizePortrait, ySizePortrait), string.Empty, style_1)) SendMessage("Button", SendMessageOptions.DontRequireReceiver);
		}
	}
}
