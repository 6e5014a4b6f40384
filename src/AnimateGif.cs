/*
 * Cycles a GUI texture through the frames array at framesPerSecond, looping over time.
 */
using UnityEngine;

[System.Serializable]

public class AnimateGif : MonoBehaviour
{

public Texture[] frames;
public int framesPerSecond = 10;
public  void  Update (){
	int index = (int)(Time.time * framesPerSecond) % frames.Length;
	guiTexture.texture = frames[index];
}
}
