// Stands in for Unity's platform side (UnityEngine): input, screen, application, PlayerPrefs and WWW.
// Input is what the host sets for the next frame; it is cleared when the frame ends.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { S, Space, Escape }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		/// <summary>Keys by Unity's names ("space", "s", "escape"): held, pressed and released this frame.</summary>
		public static readonly HashSet<string> keys = new HashSet<string>(), keysDown = new HashSet<string>(), keysUp = new HashSet<string>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		/// <summary>Mouse button 0 pressed or released this frame.</summary>
		public static bool mouseDown, mouseUp;
		public static Vector3 mousePosition, acceleration;
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(string name) { return keys.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key.ToString().ToLowerInvariant()); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key.ToString().ToLowerInvariant()); }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		internal static void Clear()
		{
			keys.Clear();
			keysDown.Clear();
			keysUp.Clear();
			axes.Clear();
			mouseDown = mouseUp = false;
			acceleration = new Vector3();
			touches = new Touch[0];
		}
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width, height, sleepTimeout;
		public static ScreenOrientation orientation;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}

		internal static void Reset()
		{
			SetResolution(480, 800, true);
			orientation = ScreenOrientation.Portrait;
			sleepTimeout = 0;
		}
	}

	public static class Application
	{
		public static int targetFrameRate;
		/// <summary>The last level loaded. Scenes are not written, so a loaded level holds only the kept objects.</summary>
		public static string loadedLevelName = "";

		public static void LoadLevel(string name)
		{
			Engine.Record("LoadLevel " + name);
			Engine.levelToLoad = name;
		}

		public static void Quit()
		{
			Engine.Record("Quit");
		}

		public static void OpenURL(string url)
		{
			Engine.Record("OpenURL " + url);
		}
	}

	/// <summary>Keeps its values in a plain text file, one key=value a line: the file PLAYERPREFS_FILE names,
	/// else playerprefs.txt in the user's configuration folder.</summary>
	public static class PlayerPrefs
	{
		static string Path
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
				return string.IsNullOrEmpty(path) ? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity-stand-in", "playerprefs.txt") : path;
			}
		}

		static Dictionary<string, string> Read()
		{
			if (!File.Exists(Path)) return new Dictionary<string, string>();
			return File.ReadAllLines(Path).Where(line => line.Contains('=')).Select(line => line.Split('=', 2)).ToDictionary(p => p[0].Trim(), p => p[1].Trim());
		}

		static void Write(Dictionary<string, string> prefs)
		{
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(Path)));
			File.WriteAllLines(Path, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key)
		{
			string value;
			int number;
			return Read().TryGetValue(key, out value) && int.TryParse(value, out number) ? number : 0;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value.ToString();
			Write(prefs);
		}

		public static void DeleteAll()
		{
			Write(new Dictionary<string, string>());
		}
	}

	/// <summary>Fetches its URL in the background: http and https with .NET's client, file:// from disk.
	/// When WWW_BASE_URL is set, it takes the place of each URL's scheme and host.</summary>
	public sealed class WWW
	{
		readonly Task<byte[]> fetch;

		public WWW(string url)
		{
			string baseUrl = Environment.GetEnvironmentVariable("WWW_BASE_URL");
			if (!string.IsNullOrEmpty(baseUrl)) url = baseUrl.TrimEnd('/') + new Uri(url).PathAndQuery;
			fetch = Task.Run(() => Fetch(new Uri(url)));
		}

		static async Task<byte[]> Fetch(Uri uri)
		{
			if (uri.IsFile) return await File.ReadAllBytesAsync(uri.LocalPath);
			using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
				return await client.GetByteArrayAsync(uri);
		}

		public bool isDone { get { return fetch.IsCompleted; } }
		public byte[] bytes { get { return fetch.IsCompletedSuccessfully ? fetch.Result : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public string error { get { return fetch.IsFaulted ? fetch.Exception.InnerException.Message : null; } }

		public void LoadImageIntoTexture(Texture2D tex)
		{
			tex.data = bytes;
		}
	}
}
