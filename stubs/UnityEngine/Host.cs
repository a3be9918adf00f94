// Stand-in for the Unity engine, not the engine: the scene list and the frame loop, driven by the
// example (or a test) in the engine's place. No rendering, no sound output, no real physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>The seconds of one frame at a time scale of 1.</summary>
		public const float step = 0.02f;
		/// <summary>The scene: a destroyed object leaves it at the end of its frame.</summary>
		public static List<GameObject> objects = new List<GameObject>();
		/// <summary>The builders of the levels that Application.LoadLevel can open.</summary>
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		/// <summary>What the GUI drew in the last whole frame.</summary>
		public static List<string> drawn = new List<string>();
		public static bool quit;
		internal static List<string> drawing = new List<string>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<Pending> invokes = new List<Pending>();
		internal static double now, levelStart;
		internal static string nextLevel;
		static int frame;
		static bool building;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float rate;
		}

		/// <summary>Clears the scene and builds the level; its objects' OnEnable run once all are made.</summary>
		public static void Load(string level)
		{
			objects.Clear();
			routines.Clear();
			invokes.Clear();
			doomed.Clear();
			building = true;
			scenes[level]();
			building = false;
			levelStart = now;
			foreach (MonoBehaviour b in Behaviours())
				Enable(b);
		}

		/// <summary>Takes an object made by the host out of the scene, to be instantiated later.</summary>
		public static GameObject MakePrefab(GameObject prefab)
		{
			objects.Remove(prefab);
			return prefab;
		}

		public static void Wait(float seconds)
		{
			long frames = (long)Math.Round(seconds / step);
			for (long i = 0; i < frames; i++)
				Frame();
		}

		public static void Frame()
		{
			Time.deltaTime = step * Time.timeScale;
			now += Time.deltaTime;
			frame++;
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started)
				{
					b.started = true;
					Send(b, "Start", null);
				}
			if (Time.timeScale > 0)
			{
				Message("FixedUpdate");
				foreach (Rigidbody body in All<Rigidbody>())
				{
					Transform t = body.transform;
					if (body.useGravity)
						body.velocity += Physics.gravity * Time.deltaTime;
					t.position += body.velocity * Time.deltaTime;
					if (t.position.y < 0)
					{
						t.position = new Vector3(t.position.x, 0, t.position.z);
						body.velocity = new Vector3(body.velocity.x, 0, body.velocity.z);
					}
				}
			}
			Message("Update");
			foreach (Coroutine c in routines.ToArray())
				if (c.frame < frame && now + 1e-6 >= c.resumeAt && routines.Contains(c))
					Step(c);
			foreach (Pending p in invokes.ToArray())
				if (now + 1e-6 >= p.due && invokes.Contains(p))
				{
					if (p.rate < 0)
						invokes.Remove(p);
					else
						p.due += p.rate;
					Send(p.owner, p.method, null);
				}
			drawing.Clear();
			GUI.matrix = Matrix4x4.identity;
			Message("OnGUI");
			drawn = new List<string>(drawing);
			Input.EndFrame();
			foreach (Object o in doomed)
			{
				o.destroyed = true;
				GameObject go = o as GameObject;
				if (go == null)
				{
					((Component)o).gameObject.components.Remove((Component)o);
					continue;
				}
				objects.Remove(go);
				foreach (Component c in go.components)
					c.destroyed = true;
			}
			doomed.Clear();
			routines.RemoveAll(c => c.owner.destroyed);
			invokes.RemoveAll(p => p.owner.destroyed);
			if (nextLevel != null)
			{
				string level = nextLevel;
				nextLevel = null;
				Load(level);
			}
		}

		/// <summary>The enabled behaviours of the active objects.</summary>
		internal static List<MonoBehaviour> Behaviours()
		{
			return All<MonoBehaviour>().FindAll(b => b.enabled);
		}

		public static List<T> All<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (GameObject o in objects)
				if (o.activeSelf)
					list.AddRange(o.GetComponents<T>());
			return list;
		}

		static void Message(string name)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.started)
					Send(b, name, null);
		}

		internal static void Enable(Behaviour b)
		{
			if (b is MonoBehaviour && b.enabled && !building && b.gameObject.activeSelf && objects.Contains(b.gameObject))
				Send((MonoBehaviour)b, "OnEnable", null);
		}

		/// <summary>Calls a method of any access; one that returns IEnumerator runs as a coroutine.</summary>
		internal static void Send(MonoBehaviour b, string name, object value)
		{
			IEnumerator routine = Call(b, name, value) as IEnumerator;
			if (routine != null)
				StartRoutine(b, routine);
		}

		internal static object Call(MonoBehaviour b, string name, object value)
		{
			string key = b.GetType().FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return null;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
				args = new object[] { value is string && ps[0].ParameterType != typeof(string) ? Convert.ChangeType(value, ps[0].ParameterType, CultureInfo.InvariantCulture) : value };
			try
			{
				return m.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
				return null;
			}
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			routines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			bool more = false;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e);
			}
			if (!more)
			{
				routines.Remove(c);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = now + (wait != null ? wait.seconds : 0);
			c.frame = frame;
		}

		/// <summary>A copy named "NAME(Clone)" whose components keep the original's public field values.</summary>
		internal static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation)
		{
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.tag = original.tag;
			Dictionary<object, object> map = new Dictionary<object, object> { { original, copy } };
			building = true;
			foreach (Component c in original.components)
				map[c] = c is Transform ? copy.transform : copy.AddComponent(c.GetType());
			building = false;
			foreach (Component c in original.components)
			{
				Component made = (Component)map[c];
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					object v = f.GetValue(c);
					f.SetValue(made, v != null && map.ContainsKey(v) ? map[v] : v);
				}
				if (c is Behaviour)
					((Behaviour)made).on = ((Behaviour)c).on;
			}
			if (position != null)
				copy.transform.position = position.Value;
			if (rotation != null)
				copy.transform.rotation = rotation.Value;
			copy.SetActive(original.activeSelf);
			foreach (Component c in copy.components.ToArray())
				Enable(c as Behaviour);
			return copy;
		}
	}
}
