// Stands in for the Unity engine: objects, components, prefabs, levels, SendMessage, coroutines and
// the frame loop, for the scripts in src/. Not Unity: no renderer, no physics solver, no sound.
// Positions and rotations are kept as they are set; moving a parent does not carry its children.
// The host (the example and the tests) lays out objects, feeds Input and calls Engine.Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Game.Tests")]

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied here: any other Object fails this cast and throws,
			// whereas Unity's Instantiate also takes a component and copies its whole object.
			return Engine.Copy((GameObject)original);
		}

		public static void Destroy(Object obj)
		{
			if (obj != null) Engine.doomed.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject kept = target as GameObject ?? ((Component)target).gameObject;
			kept.kept = true;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene, kept;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			Add(new Transform());
			inScene = true;
			Engine.scene.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		internal Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Awake and OnEnable are never called when a component is added here, unlike Unity,
			// which runs Awake at once; Start waits for the next Engine.Step.
			return (T)Add(new T());
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.Call(behaviour, methodName, null);
			if (!received && options == SendMessageOptions.RequireReceiver) Engine.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			// The name is matched whole against the objects in the scene; unlike Unity, a name
			// containing '/' is not read as a path through the hierarchy.
			return Engine.scene.FirstOrDefault(g => g.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage(methodName, options);
		}
	}

	public sealed class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Vector3 euler;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		// Unity reads angles back within 0..360.
		public Vector3 eulerAngles
		{
			get { return euler; }
			set { euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public Quaternion rotation { get { return Quaternion.Euler(euler); } set { eulerAngles = value.eulerAngles; } }
		/// <summary>
		/// localRotation is the same value as rotation whatever the parent, unlike Unity, where it
		/// is relative to the parent's rotation.
		/// </summary>
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		static float Wrap(float angle)
		{
			return ((angle % 360) + 360) % 360;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			Engine.Advance(coroutine);
			return coroutine;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			return StartCoroutine(routine);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal double until;
		internal int frame;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>The host's side of the stand-in: the scene, the frame loop and what it recorded.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static string levelToLoad;
		static int frame;

		/// <summary>LoadLevel, Quit and OpenURL, one line each, in the order they came.</summary>
		public static readonly List<string> calls = new List<string>();

		/// <summary>Errors logged, as Unity's console would show them; a script's exception is one.</summary>
		public static readonly List<string> errors = new List<string>();

		/// <summary>Clears the scene, time, input and records, so a run starts afresh.</summary>
		public static void Reset()
		{
			scene.Clear();
			doomed.Clear();
			coroutines.Clear();
			calls.Clear();
			errors.Clear();
			levelToLoad = null;
			Application.loadedLevelName = "";
			Time.Reset();
			Input.Clear();
			Screen.Reset();
			AudioListener.volume = 1;
			AdmobAd.Instance().requests.Clear();
		}

		/// <summary>Takes an object and its children out of the scene, to be held as a prefab.</summary>
		public static GameObject Prefab(GameObject root)
		{
			foreach (GameObject g in Tree(root)) Leave(g);
			return root;
		}

		/// <summary>Steps one frame of dt seconds.</summary>
		public static void Step(float dt)
		{
			Time.deltaTime = dt * Time.timeScale;
			foreach (MonoBehaviour b in Live().Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start", null);
			}
			// Only a GUITexture under the mouse gets OnMouseDown, sent to the enabled behaviours
			// on its object; objects with colliders never do, unlike Unity, which also raycasts
			// against them.
			if (Input.mouseDown)
				foreach (MonoBehaviour b in Live().Where(b => b.guiTexture != null && b.guiTexture.HitTest(Input.mousePosition)))
					Call(b, "OnMouseDown", null);
			foreach (MonoBehaviour b in Live().Where(b => b.started)) Call(b, "Update", null);
			foreach (Coroutine c in coroutines.ToList())
				if (c.wait is WaitForSeconds ? Time.now >= c.until - 1e-4 : c.wait is WWW ? ((WWW)c.wait).isDone : frame > c.frame) Advance(c);
			foreach (MonoBehaviour b in Live().Where(b => b.started))
			{
				GUI.matrix = Matrix4x4.identity;
				Call(b, "OnGUI", null);
			}
			EndFrame();
		}

		/// <summary>Reports that two colliders met: OnTriggerEnter on both objects, each given the other.</summary>
		public static void Meet(Collider a, Collider b)
		{
			Trigger(a, b, "OnTriggerEnter");
		}

		/// <summary>Reports that two colliders parted: OnTriggerExit on both objects.</summary>
		public static void Part(Collider a, Collider b)
		{
			Trigger(a, b, "OnTriggerExit");
		}

		static void Trigger(Collider a, Collider b, string message)
		{
			// The meeting is taken as given: no isTrigger or Rigidbody is checked, whereas Unity
			// sends trigger messages only when one collider is a trigger and one of the objects
			// has a Rigidbody.
			if (!a.gameObject.inScene || !b.gameObject.inScene) return;
			foreach (MonoBehaviour behaviour in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(behaviour, message, b);
			foreach (MonoBehaviour behaviour in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(behaviour, message, a);
		}

		static List<MonoBehaviour> Live()
		{
			return scene.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		static IEnumerable<GameObject> Tree(GameObject root)
		{
			return new[] { root }.Concat(root.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));
		}

		static void EndFrame()
		{
			foreach (Object dead in doomed.ToList())
			{
				if (dead is GameObject)
				{
					GameObject g = (GameObject)dead;
					foreach (GameObject child in Tree(g)) Leave(child);
					g.transform.parent = null;
				}
				else ((Component)dead).gameObject.components.Remove((Component)dead);
			}
			doomed.Clear();
			if (levelToLoad != null)
			{
				foreach (GameObject g in scene.ToList())
					if (!Kept(g)) Leave(g);
				Application.loadedLevelName = levelToLoad;
				levelToLoad = null;
			}
			coroutines.RemoveAll(c => !c.owner.gameObject.inScene || !c.owner.gameObject.components.Contains(c.owner));
			Input.Clear();
			Time.now += Time.deltaTime;
			frame++;
		}

		static void Leave(GameObject g)
		{
			g.inScene = false;
			scene.Remove(g);
		}

		static bool Kept(GameObject g)
		{
			return g.kept || (g.transform.parent != null && Kept(g.transform.parent.gameObject));
		}

		internal static void Advance(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { LogError(e.ToString()); more = false; }
			coroutines.Remove(c);
			if (!more) return;
			c.wait = c.routine.Current;
			c.frame = frame;
			if (c.wait is WaitForSeconds) c.until = Time.now + ((WaitForSeconds)c.wait).seconds;
			coroutines.Add(c);
		}

		internal static MethodInfo Method(Type type, string name)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, name), out found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			return methods[(type, name)] = found;
		}

		/// <summary>Calls a behaviour's method by name, running an IEnumerator result as a coroutine.</summary>
		internal static bool Call(MonoBehaviour behaviour, string name, object argument)
		{
			MethodInfo method = Method(behaviour.GetType(), name);
			if (method == null) return false;
			try
			{
				object result = method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { argument });
				if (result is IEnumerator) behaviour.StartCoroutine((IEnumerator)result);
			}
			catch (TargetInvocationException e) { LogError(e.InnerException.ToString()); }
			return true;
		}

		internal static void LogError(string message)
		{
			errors.Add(message);
			Console.Error.WriteLine(message);
		}

		internal static void Record(string line)
		{
			calls.Add(line);
			Console.WriteLine(line);
		}

		internal static GameObject Copy(GameObject original)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject root = Clone(original, null, copies);
			root.name = original.name + "(Clone)";
			// Every instance field not marked NonSerialized is copied, private ones included,
			// whereas Unity's Instantiate copies only serialized fields, those that are public or
			// marked SerializeField.
			foreach (KeyValuePair<Object, Object> pair in copies)
				if (pair.Key is Component && !(pair.Key is Transform))
					for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (!field.IsDefined(typeof(NonSerializedAttribute), false)) field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), copies));
			return root;
		}

		static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			copy.transform.position = original.transform.position;
			copy.transform.eulerAngles = original.transform.eulerAngles;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.parent = parent;
			foreach (Component component in original.components.Skip(1))
				copies[component] = copy.Add((Component)Activator.CreateInstance(component.GetType()));
			foreach (Transform child in original.transform.children) Clone(child.gameObject, copy.transform, copies);
			return copy;
		}

		// References inside the copied hierarchy point at the copies; all others stay shared.
		static object Remap(object value, Dictionary<Object, Object> copies)
		{
			Object copy;
			if (value is Object && copies.TryGetValue((Object)value, out copy)) return copy;
			if (!(value is Object[])) return value;
			Array items = (Array)((Array)value).Clone();
			for (int i = 0; i < items.Length; i++) items.SetValue(Remap(items.GetValue(i), copies), i);
			return items;
		}
	}
}
