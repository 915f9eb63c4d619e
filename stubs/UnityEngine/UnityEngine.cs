// A plain stand-in for the Unity 4 engine, not Unity itself: only the members that Arcadey's scripts
// call, done plainly, and Engine, the host's side (the frame step, held keys, the quit flag, the levels).
// It is no renderer and plays no sound: GL keeps the coloured line segments of the last frame, and an
// AudioSource prints "sfx NAME" for each sound.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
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

		public static Vector3 zero => new Vector3(0f, 0f, 0f);
		public static Vector3 one => new Vector3(1f, 1f, 1f);
		public static Vector3 up => new Vector3(0f, 1f, 0f);
		public static Vector3 right => new Vector3(1f, 0f, 0f);
		public static Vector3 forward => new Vector3(0f, 0f, 1f);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static Vector3 operator /(Vector3 a, float f) => new Vector3(a.x / f, a.y / f, a.z / f);

		public Vector3 normalized
		{
			get
			{
				float length = n.Length();
				return length > 1e-5f ? this / length : zero;
			}
		}

		public void Normalize()
		{
			this = normalized;
		}

		public static float Distance(Vector3 a, Vector3 b) => (a - b).n.Length();

		internal N.Vector3 n => new N.Vector3(x, y, z);
		internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
	}

	public struct Quaternion
	{
		internal N.Quaternion q;

		public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };

		// Unity's order: z, then x, then y, in degrees.
		public static Quaternion Euler(Vector3 e)
		{
			const float rad = (float)(Math.PI / 180.0);
			return new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(e.y * rad, e.x * rad, e.z * rad) };
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion { q = N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0f, 1f)) };
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

#pragma warning disable 660, 661
	public class Object
	{
		internal bool destroyed;

		static bool Alive(Object o) => (object)o != null && !o.destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? (object)a == (object)b : true;
		public static bool operator !=(Object a, Object b) => !(a == b);

		// A GameObject takes its components and its children with it.
		public static void Destroy(Object obj)
		{
			// Unlike Unity, which destroys an object only after the current Update loop, this
			// marks it at once, so it compares equal to null right after the call.
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				GameObject.all.Remove(go);
				foreach (Component c in go.components)
				{
					c.destroyed = true;
				}
				foreach (GameObject child in GameObject.all.FindAll(o => (object)o.transform.parent == go.transform))
				{
					Destroy(child);
				}
			}
		}
	}
#pragma warning restore 660, 661

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject()
		{
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			(c as MonoBehaviour)?.Call("Awake");
			return c;
		}

		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public AudioSource audio => GetComponent<AudioSource>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		// Start, Update, Awake and OnPostRender are private in the scripts, so they are found by name.
		internal void Call(string method)
		{
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition = Vector3.zero;
		public Vector3 localScale = Vector3.one;
		Quaternion localRotation = Quaternion.identity;
		public Transform parent;

		N.Matrix4x4 world
		{
			get
			{
				N.Matrix4x4 local = N.Matrix4x4.CreateScale(localScale.n) * N.Matrix4x4.CreateFromQuaternion(localRotation.q) * N.Matrix4x4.CreateTranslation(localPosition.n);
				return parent == null ? local : local * parent.world;
			}
		}

		public Vector3 TransformPoint(Vector3 p) => Vector3.From(N.Vector3.Transform(p.n, world));

		public Vector3 position
		{
			get => TransformPoint(Vector3.zero);
			set
			{
				N.Matrix4x4 toLocal = N.Matrix4x4.Identity;
				if (parent != null)
				{
					N.Matrix4x4.Invert(parent.world, out toLocal);
				}
				localPosition = Vector3.From(N.Vector3.Transform(value.n, toLocal));
			}
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : new Quaternion { q = parent.rotation.q * localRotation.q };
			set => localRotation = parent == null ? value : new Quaternion { q = N.Quaternion.Inverse(parent.rotation.q) * value.q };
		}

		public Vector3 eulerAngles { set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { set => localRotation = Quaternion.Euler(value); }

		// Turns forward (+z) toward the target, keeping up; toward its own position it stays as it is.
		public void LookAt(Vector3 target)
		{
			const float deg = (float)(180.0 / Math.PI);
			Vector3 d = (target - position).normalized;
			if (d.n != N.Vector3.Zero)
			{
				rotation = Quaternion.Euler(new Vector3(-(float)Math.Asin(d.y) * deg, (float)Math.Atan2(d.x, d.z) * deg, 0f));
			}
		}
	}

	// A blank placeholder: a name and no sound.
	public class AudioClip : Object
	{
		public string name;

		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float pitch = 1f;

		public void Play() => PlayOneShot(clip);
		public void PlayOneShot(AudioClip sound) => Console.WriteLine("sfx " + sound.name);
	}

	// There is no renderer to give the shader to.
	public class Material : Object
	{
		public Material(string shader)
		{
		}

		public void SetPass(int pass)
		{
		}
	}

	public static class GL
	{
		public const int LINES = 1;
		public static List<(Vector3 a, Vector3 b, Color color)> lines = new List<(Vector3 a, Vector3 b, Color color)>();
		static Color color;
		static Vector3? first;

		/// <summary>
		/// The mode is ignored, and every two vertices always make a line. In Unity, modes such as
		/// GL.TRIANGLES or GL.QUADS draw other shapes.
		/// </summary>
		public static void Begin(int mode) => first = null;
		public static void Color(Color c) => color = c;
		public static void End() => first = null;

		public static void Vertex(Vector3 v)
		{
			if (first == null)
			{
				first = v;
				return;
			}
			lines.Add((first.Value, v, color));
			first = null;
		}
	}

	public static class Input
	{
		public static bool GetKey(string key) => Engine.held.Contains(key);
		public static bool GetKeyDown(string key) => GetKey(key) && !Engine.heldBefore.Contains(key);
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at one frame of 1/60 s, unlike Unity, where it is the time the last frame took.
		/// </summary>
		public static float deltaTime = 1f / 60f;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int seed { set => random = new System.Random(value); }

		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
		public static int Range(int min, int max) => random.Next(min, max);
	}

	// Kept in PlayerPrefs.txt in the working folder, a line "key=value" each, so that they outlive the run.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, int> Read()
		{
			if (!File.Exists(file))
			{
				return new Dictionary<string, int>();
			}
			return File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(kv => kv[0], kv => int.Parse(kv[1]));
		}

		public static int GetInt(string key, int defaultValue) => Read().TryGetValue(key, out int value) ? value : defaultValue;

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(kv => kv.Key + "=" + kv.Value));
		}
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static int loadedLevel;
		internal static int levelToLoad = -1;

		public static void Quit() => Engine.quit = true;

		// As in Unity, the level is loaded at the next frame.
		public static void LoadLevel(int level) => levelToLoad = level;
	}

	// The host's side, not Unity's API: what the player does around the scripts.
	public static class Engine
	{
		public static HashSet<string> held = new HashSet<string>();
		internal static HashSet<string> heldBefore = new HashSet<string>();
		public static Dictionary<int, Action> levels = new Dictionary<int, Action>();
		public static bool quit;

		// One frame: a pending level replaces every object; then Start of each behaviour that has not
		// started, Update of each, OnPostRender. Objects made during the frame start in the next.
		public static void Step()
		{
			if (Application.levelToLoad >= 0)
			{
				foreach (GameObject go in GameObject.all.ToArray())
				{
					Object.Destroy(go);
				}
				Application.loadedLevel = Application.levelToLoad;
				Application.levelToLoad = -1;
				levels[Application.loadedLevel]();
			}
			List<MonoBehaviour> behaviours = GameObject.all.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
			{
				if (b != null)
				{
					b.started = true;
					b.Call("Start");
				}
			}
			GL.lines.Clear();
			foreach (string method in new[] { "Update", "OnPostRender" })
			{
				foreach (MonoBehaviour b in behaviours)
				{
					if (b != null)
					{
						b.Call(method);
					}
				}
			}
			heldBefore = new HashSet<string>(held);
		}
	}
}
