// Stands in for Unity's components and assets (UnityEngine): sound, animation, physics bodies,
// GUI textures and texts, and immediate-mode GUI. Sound and animation only keep what they were
// told; physics values are plain values that nothing simulates.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AnimationClip : Object { }

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		/// <summary>The image bytes last loaded into it.</summary>
		public byte[] data;
	}

	public class GUISkin : Object { }

	public class GUIStyle { }

	public sealed class AudioSource : Behaviour
	{
		public float pitch = 1;
		[NonSerialized] public bool isPlaying;
		[NonSerialized] public readonly List<AudioClip> oneShots = new List<AudioClip>();

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public sealed class Animation : Behaviour
	{
		public AnimationClip clip;
		/// <summary>The name of the clip last played; Play() plays the default clip.</summary>
		[NonSerialized] public string playing;

		public bool Play() { return Play(clip == null ? "" : clip.name); }
		public bool Play(string animation) { playing = animation; return true; }
	}

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component { }

	public sealed class WheelCollider : Collider
	{
		public float motorTorque;
	}

	public static class Physics
	{
		static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

		public static void IgnoreLayerCollision(int layer1, int layer2)
		{
			ignored.Add((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
		}

		public static bool GetIgnoreLayerCollision(int layer1, int layer2)
		{
			return ignored.Contains((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
		}
	}

	public sealed class GUIText : Behaviour
	{
		public string text;
	}

	public sealed class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		/// <summary>True when the screen point lies in pixelInset moved by the position, read as a fraction of the screen.</summary>
		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 at = transform.position;
			return new Rect(pixelInset.x + at.x * Screen.width, pixelInset.y + at.y * Screen.height, pixelInset.width, pixelInset.height).Contains(screenPosition);
		}
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static int depth;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static bool Button(Rect position, Texture image)
		{
			return Released(position);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Released(position);
		}

		public static void Box(Rect position, string text, GUIStyle style) { }

		// GUI space has y from the top; the mouse, from the bottom.
		static bool Released(Rect position)
		{
			return Input.GetMouseButtonUp(0) && position.Contains(matrix.Inverse(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)));
		}
	}
}
