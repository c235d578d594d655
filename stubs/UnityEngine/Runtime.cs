// Stand-in for Unity's player loop: message dispatch (Awake, OnEnable, Start, FixedUpdate, Update, OnDisable), coroutines and the frame runner the host calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waiting;
		internal bool done;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		internal float until = -1f;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Runtime
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		static int s_suspended;
		static readonly List<GameObject> s_pending = new List<GameObject>();
		static readonly Dictionary<(Type, string, int), MethodInfo> s_methods = new Dictionary<(Type, string, int), MethodInfo>();

		public static IEnumerable<GameObject> AllObjects()
		{
			foreach (GameObject root in roots.ToArray())
			{
				foreach (GameObject go in root.Walk(true)) yield return go;
			}
		}

		/// <summary>The roots of the loaded scene, without the objects kept across scenes.</summary>
		public static GameObject[] SceneRoots()
		{
			return roots.Where(r => !r.m_dontDestroy).ToArray();
		}

		// While suspended (building a scene or copying a prefab) no message is sent; the objects wake when it ends, as a loaded scene does.
		public static IDisposable Suspend() { s_suspended++; return new Resume(); }
		sealed class Resume : IDisposable
		{
			public void Dispose()
			{
				if (0 != --s_suspended) return;
				GameObject[] pending = s_pending.ToArray();
				s_pending.Clear();
				foreach (GameObject go in pending) Activate(go);
			}
		}

		internal static void Activate(GameObject root)
		{
			if (0 < s_suspended) { s_pending.Add(root); return; }
			foreach (GameObject go in root.Walk(false).ToArray())
			{
				foreach (Component c in go.m_components.ToArray())
				{
					if (c is Behaviour && go.activeInHierarchy) Wake((Behaviour)c);
				}
			}
		}

		internal static void Wake(Behaviour b)
		{
			if (0 < s_suspended) { s_pending.Add(b.gameObject); return; }
			if (!b.m_awoken)
			{
				b.m_awoken = true;
				Call(b, "Awake", new object[0], false);
			}
			if (b.enabled && !b.m_live && b.gameObject.activeInHierarchy) Enable(b);
		}

		internal static void Enable(Behaviour b)
		{
			b.m_live = true;
			Call(b, "OnEnable", new object[0], false);
		}

		internal static void Disable(Behaviour b, bool stopCoroutines)
		{
			if (!b.m_live) return;
			b.m_live = false;
			if (stopCoroutines) StopCoroutines(b as MonoBehaviour);
			Call(b, "OnDisable", new object[0], false);
		}

		internal static void Deactivate(GameObject root)
		{
			foreach (GameObject go in root.Walk(true).ToArray())
			{
				foreach (Component c in go.m_components.ToArray())
				{
					if (c is Behaviour) Disable((Behaviour)c, true);
				}
			}
		}

		// Finds a message by name, public or private, on the object's class or a base class, as Unity does.
		internal static bool Call(Object target, string name, object[] args, bool convert)
		{
			MethodInfo m = Find(target.GetType(), name, args.Length);
			// As in Unity, a message with a value also reaches a method that takes none.
			if (null == m && 0 < args.Length && null != (m = Find(target.GetType(), name, 0))) args = new object[0];
			if (null == m) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] callArgs = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
			{
				callArgs[i] = i < args.Length ? args[i] : ps[i].DefaultValue;
				if (convert && null != callArgs[i] && !ps[i].ParameterType.IsInstanceOfType(callArgs[i]))
				{
					callArgs[i] = ps[i].ParameterType.IsEnum ? Enum.ToObject(ps[i].ParameterType, Convert.ToInt32(callArgs[i])) : Convert.ChangeType(callArgs[i], ps[i].ParameterType);
				}
			}
			try
			{
				object ret = m.Invoke(target, callArgs);
				if (ret is IEnumerator && target is MonoBehaviour) StartCoroutine((MonoBehaviour)target, (IEnumerator)ret);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		static MethodInfo Find(Type type, string name, int argCount)
		{
			var key = (type, name, argCount);
			if (s_methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; null != t && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					int n = m.GetParameters().Length, required = m.GetParameters().Count(p => !p.IsOptional);
					if (m.Name == name && argCount >= required && argCount <= n) { found = m; break; }
				}
				if (null != found) break;
			}
			s_methods[key] = found;
			return found;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			s_coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutine(Coroutine co)
		{
			if (null == co) return;
			co.done = true;
			s_coroutines.Remove(co);
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			if (null == owner) return;
			foreach (Coroutine co in s_coroutines.Where(c => c.owner == (object)owner).ToArray()) StopCoroutine(co);
		}

		static bool Ready(object waiting)
		{
			if (waiting is WaitForSeconds w) return Time.time >= w.until;
			if (waiting is Coroutine c) return c.done;
			return true;
		}

		static void Step(Coroutine co)
		{
			while (!co.done)
			{
				if (!Ready(co.waiting)) return;
				co.waiting = null;
				IEnumerator top = co.stack.Peek();
				if (!top.MoveNext())
				{
					co.stack.Pop();
					if (0 == co.stack.Count) { StopCoroutine(co); return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				if (y is WaitForSeconds w) w.until = Time.time + w.seconds;
				co.waiting = y;
				return;
			}
		}

		static IEnumerable<Behaviour> LiveBehaviours()
		{
			foreach (GameObject go in roots.ToArray().SelectMany(r => r.Walk(false)).ToArray())
			{
				foreach (Component c in go.m_components.ToArray())
				{
					if (c is Behaviour b && b.m_live && !b.m_destroyed && b.enabled) yield return b;
				}
			}
		}

		/// <summary>One frame of the given length in game seconds: Start, FixedUpdate, Update, then the coroutines.</summary>
		public static void Frame(float seconds)
		{
			SceneManagement.SceneManager.LoadPending();
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (Behaviour b in LiveBehaviours())
			{
				if (!b.m_started && b.m_live) { b.m_started = true; Call(b, "Start", new object[0], false); }
			}
			List<Behaviour> live = LiveBehaviours().ToList();
			if (0 < Time.timeScale)
			{
				foreach (Behaviour b in live) if (b.m_live) Call(b, "FixedUpdate", new object[0], false);
			}
			foreach (Behaviour b in live) if (b.m_live) Call(b, "Update", new object[0], false);
			foreach (Coroutine co in s_coroutines.ToArray())
			{
				if (!co.done && co.owner.gameObject.activeInHierarchy) Step(co);
			}
			Input.EndFrame();
		}

		/// <summary>True while a coroutine runs, a clip plays or a scene change waits.</summary>
		public static bool Busy
		{
			get { return 0 < s_coroutines.Count || SceneManagement.SceneManager.pending || LiveBehaviours().Any(b => b is Animator a && a.playing); }
		}

		/// <summary>Runs frames of the given length until the given game seconds have passed.</summary>
		public static void Run(float seconds, float step = 0.1f)
		{
			for (float t = 0; t < seconds - 0.0001f; t += step) Frame(Math.Min(step, seconds - t));
		}

		/// <summary>Destroys every object; the next test or run starts from nothing.</summary>
		public static void Reset()
		{
			foreach (GameObject go in roots.ToArray()) Object.Destroy(go);
			// An OnDisable above may have made a singleton anew (PSceneWorldMap's); it goes too.
			foreach (GameObject go in roots.ToArray()) Object.Destroy(go);
			roots.Clear();
			s_coroutines.Clear();
			Time.time = 0;
			Time.timeScale = 1;
		}
	}
}
