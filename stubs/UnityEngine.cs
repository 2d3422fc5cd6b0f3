// Stand-in for the Unity engine (namespace UnityEngine), not Unity itself: only what src/ and the player call.
// The scene is static; the player builds it and runs it frame by frame with Frame.Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object obj)
		{
			// Only GameObjects are removed, and only at the end of the frame; Unity also destroys
			// a component passed here, which this stub ignores.
			if (obj is GameObject g)
			{
				Frame.doomed.Add(g);
			}
		}

		// Copies the object with its children and components; the copied scripts' references into the
		// original are pointed at the copies.
		public static GameObject Instantiate(GameObject original, Transform parent = null)
		{
			var map = new Dictionary<Object, Object>();
			var copy = Copy(original, map);
			copy.name = original.name + "(Clone)";
			copy.transform.parent = parent;
			foreach (var c in map.Values.OfType<MonoBehaviour>())
			{
				foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					var value = f.GetValue(c);
					if (value is Object[] array)
					{
						var a = (Object[])array.Clone();
						for (int i = 0; i < a.Length; i++)
						{
							a[i] = a[i] != null && map.TryGetValue(a[i], out var m) ? m : a[i];
						}
						f.SetValue(c, a);
					}
					else if (value is Object o && map.TryGetValue(o, out var m))
					{
						f.SetValue(c, m);
					}
				}
			}
			return copy;
		}

		static GameObject Copy(GameObject o, Dictionary<Object, Object> map)
		{
			var g = new GameObject(o.name);
			g.SetActive(o.activeSelf);
			map[o] = g;
			g.components.Clear();
			foreach (var c in o.components)
			{
				var k = (Component)c.MemberwiseClone();
				k.gameObject = g;
				g.components.Add(k);
				map[c] = k;
			}
			foreach (var kid in o.kids)
			{
				Copy(kid, map).transform.parent = g.transform;
			}
			return g;
		}
	}

	public class Sprite : Object
	{
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal readonly List<GameObject> kids = new List<GameObject>();
		internal GameObject up;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			roots.Add(this);
		}

		public bool activeSelf { get; private set; } = true;
		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		internal bool inScene => up != null ? up.inScene : roots.Contains(this);
		internal List<GameObject> siblings => up?.kids ?? roots;

		public void SetActive(bool value)
		{
			// Only the flag changes; Unity also calls OnEnable or OnDisable on the object's
			// scripts, which this stub never does.
			activeSelf = value;
		}

		// A Transform added replaces the object's Transform, as a RectTransform does in Unity.
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			if (c is Transform && components.Count > 0)
			{
				components[0] = c;
			}
			else
			{
				components.Add(c);
			}
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			return Frame.Active().FirstOrDefault(g => g.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message)
		{
			// Writes to standard output, so the text mixes with the player's printed lines;
			// Unity's print goes to the log.
			Console.WriteLine(message);
		}

		// Runs the coroutine at once up to its first yield.
		public void StartCoroutine(IEnumerator routine)
		{
			Frame.Resume(new Frame.Routine { owner = this, body = routine });
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get => gameObject.up?.transform;
			set
			{
				gameObject.siblings.Remove(gameObject);
				gameObject.up = value?.gameObject;
				gameObject.siblings.Add(gameObject);
			}
		}

		public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(localScale, parent.lossyScale);

		public Transform Find(string name)
		{
			// Matches a direct child by exact name only; Unity's Transform.Find also follows paths
			// with slashes.
			return gameObject.kids.FirstOrDefault(k => k.name == name)?.transform;
		}

		public int GetSiblingIndex()
		{
			return gameObject.siblings.IndexOf(gameObject);
		}

		public void SetAsLastSibling()
		{
			// Set again, the parent takes it as its last child.
			parent = parent;
		}
	}

	public class RectTransform : Transform
	{
		public Rect rect;
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.Find("Main Camera")?.GetComponent<Camera>();

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			// Returns the position unchanged, so screen and world coordinates are the same; Unity
			// projects through the camera.
			return position;
		}
	}

	public class Animator : Behaviour
	{
		readonly HashSet<string> triggers = new HashSet<string>();

		// With no clips, no transition consumes a trigger: it stays set.
		public void SetTrigger(string name)
		{
			triggers.Add(name);
		}

		public bool GetBool(string name)
		{
			return triggers.Contains(name);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo();
		}
	}

	// The default state, the only one without clips.
	public struct AnimatorStateInfo
	{
		public bool IsName(string name)
		{
			return false;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class CircleCollider2D : Behaviour
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 Scale(Vector2 a, Vector2 b)
		{
			return new Vector2(a.x * b.x, a.y * b.y);
		}

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Scale(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}

		// Approximate, as in Unity: equal when less than 1e-5 apart.
		public static bool operator ==(Vector3 a, Vector3 b)
		{
			float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
			return dx * dx + dy * dy + dz * dz < 1e-10f;
		}

		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object o) => o is Vector3 v && this == v;
		public override int GetHashCode() => 0;
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public Vector2 size => new Vector2(width, height);

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) => (int)Math.Floor(f);
		public static float Abs(float f) => Math.Abs(f);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static float Range(float minInclusive, float maxInclusive)
		{
			// NextDouble stays below 1, so maxInclusive is never returned, though Unity's float
			// Range can return it.
			return minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
		}
	}

	public static class Time
	{
		/// <summary>
		/// A fixed 1/60 s, where Unity's frame time varies.
		/// </summary>
		public static float deltaTime => 1 / 60f;
		public static float time => Frame.count / 60f;
	}

	public struct Touch
	{
		public Vector2 position;
	}

	// Set by the player.
	public static class Input
	{
		public static Vector3 acceleration;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	public enum SystemLanguage
	{
		English,
		French
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		/// <summary>
		/// Only French or English, from the process's UI culture; Unity reads the device language
		/// and has many more values.
		/// </summary>
		public static SystemLanguage systemLanguage =>
			CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "fr" ? SystemLanguage.French : SystemLanguage.English;

		/// <summary>
		/// Any available network interface counts as local area network; Unity can also report
		/// reachability over carrier data.
		/// </summary>
		public static NetworkReachability internetReachability =>
			NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
	}

	// The frame loop, the host's part of the engine: Start, Update, coroutines, then the destroys.
	public static class Frame
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float at;
		}

		internal static readonly List<GameObject> doomed = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static int count;

		// Empties the scene and resets time and input.
		public static void Reset()
		{
			GameObject.roots.Clear();
			doomed.Clear();
			routines.Clear();
			count = 0;
			Input.acceleration = Input.mousePosition = new Vector3();
			Input.touches = new Touch[0];
			DetectHeadset.plugged = false;
		}

		// The active objects, parents before children.
		internal static IEnumerable<GameObject> Active()
		{
			var stack = new Stack<GameObject>(GameObject.roots.AsEnumerable().Reverse());
			while (stack.Count > 0)
			{
				var g = stack.Pop();
				if (g.activeSelf)
				{
					yield return g;
					for (int k = g.kids.Count - 1; k >= 0; k--)
					{
						stack.Push(g.kids[k]);
					}
				}
			}
		}

		// The scripts that run: enabled, on an object that is active with all its parents.
		public static List<MonoBehaviour> Running()
		{
			return Active().ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		// Calls the method on the script if it has one, public or not.
		public static bool Send(MonoBehaviour script, string method, params object[] args)
		{
			var m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			var parameters = m?.GetParameters();
			if (m == null || parameters.Length != args.Length)
			{
				return false;
			}
			m.Invoke(script, parameters.Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
			return true;
		}

		static void Starts()
		{
			List<MonoBehaviour> todo;
			while ((todo = Running().Where(b => !b.started).ToList()).Count > 0)
			{
				foreach (var b in todo)
				{
					b.started = true;
					Send(b, "Start");
				}
			}
		}

		internal static void Resume(Routine r)
		{
			routines.Remove(r);
			if (r.body.MoveNext())
			{
				r.at = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 1e-3f);
				routines.Add(r);
			}
		}

		// One frame of 1/60 s.
		public static void Step()
		{
			count++;
			Starts();
			foreach (var b in Running())
			{
				Send(b, "Update");
			}
			Starts();
			foreach (var r in routines.Where(r => r.at <= Time.time + 1e-4f).ToList())
			{
				Resume(r);
			}
			foreach (var g in doomed)
			{
				g.siblings.Remove(g);
				g.up = null;
			}
			doomed.Clear();
			routines.RemoveAll(r => !r.owner.gameObject.inScene);
		}
	}
}
