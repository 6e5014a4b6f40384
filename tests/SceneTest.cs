// Lays out objects as the game's scenes would and steps them through the Unity stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected const float Frame = 0.02f;

	// The scripts' static state as the game starts, put back before each test.
	static readonly Dictionary<FieldInfo, object> Statics = typeof(Controller).GetFields().Concat(typeof(Player).GetFields())
		.Where(f => f.IsStatic).ToDictionary(f => f, f => f.GetValue(null));

	protected SceneTest()
	{
		Engine.Reset();
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt"));
		Environment.SetEnvironmentVariable("WWW_BASE_URL", null);
		PlayerPrefs.DeleteAll();
		foreach (var field in Statics) field.Key.SetValue(null, field.Value);
		UnityEngine.Random.seed = 1;
	}

	protected static GameObject Make(string name, params Type[] components)
	{
		GameObject made = new GameObject(name);
		foreach (Type type in components) typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(made, null);
		return made;
	}

	protected static GameObject Prefab(string name, params Type[] components)
	{
		return Engine.Prefab(Make(name, components));
	}

	/// <summary>An object with a sound and a 100x100 GUITexture at the screen's corner.</summary>
	protected static GameObject Button(string name, params Type[] components)
	{
		GameObject button = Make(name, new[] { typeof(AudioSource), typeof(GUITexture) }.Concat(components).ToArray());
		button.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 100);
		return button;
	}

	protected static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		GameObject child = Make(name, components);
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>Gives each empty clip, wheel and prefab field of the object's scripts one named after the field.</summary>
	protected static GameObject Fill(GameObject made)
	{
		foreach (MonoBehaviour script in made.components.OfType<MonoBehaviour>())
			foreach (FieldInfo field in script.GetType().GetFields().Where(f => f.GetValue(script) == null))
			{
				if (field.FieldType == typeof(GameObject)) field.SetValue(script, Prefab(field.Name));
				if (field.FieldType == typeof(WheelCollider)) field.SetValue(script, Make(field.Name, typeof(WheelCollider)).GetComponent<WheelCollider>());
				if (field.FieldType == typeof(AudioClip) || field.FieldType == typeof(AnimationClip))
				{
					UnityEngine.Object clip = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
					clip.name = field.Name;
					field.SetValue(script, clip);
				}
			}
		return made;
	}

	/// <summary>Steps frames until every download started has finished, and one more.</summary>
	protected static void Downloads()
	{
		do
		{
			Thread.Sleep(10);
			Engine.Step(Frame);
		} while (Engine.coroutines.Any(c => c.wait is WWW && !((WWW)c.wait).isDone));
		Engine.Step(Frame);
	}

	protected static void Frames(float seconds)
	{
		for (int i = (int)Math.Round(seconds / Frame); i > 0; i--) Engine.Step(Frame);
	}

	/// <summary>One finger at the point in the given phase, for one frame.</summary>
	protected static void Touch(float x, float y, TouchPhase phase = TouchPhase.Ended)
	{
		Input.touches = new[] { new UnityEngine.Touch { phase = phase, position = new Vector2(x, y) } };
		Engine.Step(Frame);
	}

	/// <summary>Mouse button 0 released at the point, for one frame.</summary>
	protected static void Click(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y);
		Input.mouseUp = true;
		Engine.Step(Frame);
	}

	protected static int Count(string name)
	{
		return Engine.scene.Count(g => g.name == name);
	}
}
