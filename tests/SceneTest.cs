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
	/// <summary>
	/// 50 steps make one second; Frames rounds a duration to whole steps.
	/// </summary>
	protected const float Frame = 0.02f;

	// Put back before each test.
	static readonly Dictionary<FieldInfo, object> Statics = typeof(Controller).GetFields().Concat(typeof(Player).GetFields())
		.Where(f => f.IsStatic).ToDictionary(f => f, f => f.GetValue(null));

	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before every one; tests run one at a
	/// time because engine, PlayerPrefs, environment and Controller and Player statics are all
	/// shared.
	/// </summary>
	protected SceneTest()
	{
		Engine.Reset();
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt"));
		Environment.SetEnvironmentVariable("WWW_BASE_URL", null);
		PlayerPrefs.DeleteAll();
		// Restores the values captured when the class was first loaded.
		foreach (var field in Statics) field.Key.SetValue(null, field.Value);
		// A fixed seed makes section choices and spawn rolls repeat run to run.
		UnityEngine.Random.seed = 1;
	}

	protected static GameObject Make(string name, params Type[] components)
	{
		GameObject made = new GameObject(name);
		foreach (Type type in components) made.Add((Component)Activator.CreateInstance(type));
		return made;
	}

	protected static T Make<T>(string name, params Type[] components) where T : Component
	{
		// T is added last, after the listed components.
		return Make(name, components.Append(typeof(T)).ToArray()).GetComponent<T>();
	}

	protected static GameObject Prefab(string name, params Type[] components)
	{
		return Engine.Prefab(Make(name, components));
	}

	// With a sound and a 100x100 GUITexture at the corner.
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

	/// <summary>Gives each empty clip, wheel and prefab field one named after it.</summary>
	protected static GameObject Fill(GameObject made)
	{
		// GetFields without flags returns public fields only; fields already set are left alone.
		foreach (MonoBehaviour script in made.components.OfType<MonoBehaviour>())
			foreach (FieldInfo field in script.GetType().GetFields().Where(f => f.GetValue(script) == null))
			{
				// The registered prefab carries the field name, so its clones are named like
				// level01(Clone).
				if (field.FieldType == typeof(GameObject)) field.SetValue(script, Prefab(field.Name));
				if (field.FieldType == typeof(WheelCollider)) field.SetValue(script, Make<WheelCollider>(field.Name));
				if (field.FieldType == typeof(AudioClip)) field.SetValue(script, new AudioClip { name = field.Name });
				if (field.FieldType == typeof(AnimationClip)) field.SetValue(script, new AnimationClip { name = field.Name });
			}
		return made;
	}

	protected static void Downloads()
	{
		do
		{
			// Sleeps so background fetches can progress, stepping until no coroutine waits on an
			// unfinished WWW; the final step lets the resumed coroutines use the results.
			Thread.Sleep(10);
			Engine.Step(Frame);
		} while (Engine.coroutines.Any(c => c.wait is WWW && !((WWW)c.wait).isDone));
		Engine.Step(Frame);
	}

	protected static void Frames(float seconds)
	{
		// For example 0.98 / 0.02 is 49 steps; rounding keeps float error from dropping a step.
		for (int i = (int)Math.Round(seconds / Frame); i > 0; i--) Engine.Step(Frame);
	}

	protected static void Touch(float x, float y, TouchPhase phase = TouchPhase.Ended)
	{
		Input.touches = new[] { new UnityEngine.Touch { phase = phase, position = new Vector2(x, y) } };
		Engine.Step(Frame);
	}

	protected static void Swipe(float dx, float dy)
	{
		// Starts at (240, 300) and ends at the offset, one frame each.
		Touch(240, 300, TouchPhase.Began);
		Touch(240 + dx, 300 + dy);
	}

	protected static void Click(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y);
		Input.mouseUp = true;
		Engine.Step(Frame);
	}

	protected static int Count(string name)
	{
		// Matches exact names, so clones are counted as Name(Clone).
		return Engine.scene.Count(g => g.name == name);
	}
}
