// Stand-in for the Unity player (not the real engine): keeps the scene, builds levels from the
// registered set-up, and plays fixed 1/60 s frames, calling the scripts' messages by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class UnityPlayer
	{
		static List<GameObject> scene = new List<GameObject>();
		static Dictionary<int, Action> levels = new Dictionary<int, Action>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		static bool loading;
		internal static int? pendingLevel;
		internal static bool quit;
		internal static string pressedButton;
		internal static List<string> guiLines = new List<string>();
		static List<string> lastGui = new List<string>();

		public static bool HasQuit { get { return quit; } }

		public static void RegisterLevel(int index, Action build) { levels[index] = build; }

		/// <summary>Marks an object tree built by the set-up as a prefab asset: out of the scene, loadable by name.</summary>
		public static GameObject Asset(GameObject go)
		{
			go.asset = true;
			Resources.assets[go.name] = go;
			return go;
		}

		internal static void Register(GameObject go) { scene.Add(go); }

		internal static IEnumerable<GameObject> Live()
		{
			for (int i = 0; i < scene.Count; i++)
				if (!scene[i].destroyed && !scene[i].isAsset) yield return scene[i];
		}

		internal static IEnumerable<Collider> Colliders()
		{
			foreach (GameObject go in Live())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
					if (c is Collider col && col.enabled && !col.destroyed) yield return col;
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in Live())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour m && !m.destroyed) list.Add(m);
			return list;
		}

		static MethodInfo[] Methods(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo[] found)) return found;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition())));
			return methods[(type, name)] = list.ToArray();
		}

		static void Call(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try
			{
				object r = m.Invoke(m.IsStatic ? null : b, args);
				if (r is IEnumerator e) StartCoroutine(b, e);
			}
			catch (TargetInvocationException ex) { Report(ex.InnerException, b.GetType().Name, m.Name); }
			catch (Exception ex) { Report(ex, b.GetType().Name, m.Name); }
		}

		static void Report(Exception ex, string script, string method)
		{
			// A script exception becomes one console line naming the exception type, message,
			// script and method, with the stack only when UNITY_STACK is set. Unity logs the
			// exception with its stack trace. In both cases play carries on.
			Console.WriteLine("exception: " + ex.GetType().Name + ": " + ex.Message + " (" + script + "." + method + ")");
			if (Environment.GetEnvironmentVariable("UNITY_STACK") != null) Console.WriteLine(ex.StackTrace);
		}

		static void Message(MonoBehaviour b, string name)
		{
			foreach (MethodInfo m in Methods(b.GetType(), name))
				if (m.GetParameters().Length == 0) { Call(b, m, null); return; }
		}

		/// <summary>Calls the named method on every script of the object; string arguments are converted.</summary>
		internal static bool Send(GameObject go, string name, object[] args, bool fromText)
		{
			bool any = false;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour b) || b.destroyed) continue;
				foreach (MethodInfo m in Methods(b.GetType(), name))
				{
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length < args.Length || ps.Skip(args.Length).Any(p => !p.HasDefaultValue)) continue;
					object[] values = new object[ps.Length];
					try
					{
						for (int i = 0; i < ps.Length; i++)
							values[i] = i >= args.Length ? ps[i].DefaultValue
								: fromText ? Convert.ChangeType(args[i], ps[i].ParameterType, CultureInfo.InvariantCulture) : args[i];
					}
					catch (Exception) { continue; }
					if (!fromText && args.Length == 1 && args[0] != null && !ps[0].ParameterType.IsInstanceOfType(args[0])) continue;
					any = true;
					Call(b, m, values);
					break;
				}
			}
			return any;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			if (Step(c)) coroutines.Add(c);
			return c;
		}

		/// <summary>Runs the coroutine to its next yield; false once it has ended.</summary>
		static bool Step(Coroutine c)
		{
			c.lastFrame = Time.frameCount;
			while (c.stack.Count > 0)
			{
				IEnumerator top = c.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception ex) { Report(ex, c.owner.GetType().Name, "coroutine"); return false; }
				if (!moved) { c.stack.Pop(); continue; }
				object current = top.Current;
				if (current is IEnumerator nested) { c.stack.Push(nested); continue; }
				// Only WaitForSeconds sets a resume time; any other yielded value that is not an
				// enumerator, null included, resumes on the next frame. Unity gives waits such as
				// WaitForFixedUpdate and WaitForEndOfFrame their own timing.
				c.resumeAt = current is WaitForSeconds w ? Time.time + w.seconds : 0;
				return true;
			}
			return false;
		}

		internal static void ScheduleDestroy(Object obj, float t) { destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform t in go.transform.Descendants().ToList())
				{
					t.gameObject.destroyed = true;
					foreach (Component c in t.gameObject.components) c.destroyed = true;
				}
				go.transform.SetParentLocal(null);
				scene.RemoveAll(o => o.destroyed);
			}
			else if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		/// <summary>Wakes each script that has become active for the first time.</summary>
		internal static void Activated(GameObject go)
		{
			if (loading || go.isAsset || !go.activeInHierarchy) return;
			foreach (Transform t in go.transform.Descendants().ToList())
			{
				if (!t.gameObject.activeInHierarchy) continue;
				foreach (Component c in t.gameObject.components.ToArray())
				{
					if (c is MonoBehaviour b && !b.awoken && !b.destroyed)
					{
						b.awoken = true;
						Message(b, "Awake");
					}
				}
			}
		}

		static void LoadLevelNow(int index, bool keepKept)
		{
			pendingLevel = null;
			foreach (GameObject go in scene.ToList())
				if (!go.destroyed && go.transform.parent == null && !(keepKept && go.keep && !go.isAsset)) DestroyNow(go);
			scene.RemoveAll(o => o.destroyed || o.isAsset);
			coroutines.RemoveAll(c => c.owner.destroyed);
			destroys.Clear();
			Resources.assets.Clear();
			Physics.Reset();
			lastGui = new List<string>();
			Application.loadedLevel = index;
			loading = true;
			try { levels[index](); }
			finally { loading = false; }
			foreach (GameObject go in Live().ToList())
				if (go.transform.parent == null) Activated(go);
		}

		/// <summary>A fresh start of the player: saved prefs are read again, and the level is built and played one frame.</summary>
		public static void Launch(int level)
		{
			string size = Environment.GetEnvironmentVariable("UNITY_SCREEN");
			if (size != null && size.Split('x') is string[] wh && wh.Length == 2)
				Screen.SetResolution(int.Parse(wh[0]), int.Parse(wh[1]), true);
			string platform = Environment.GetEnvironmentVariable("UNITY_PLATFORM");
			Application.platform = platform != null ? (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), platform) : RuntimePlatform.LinuxPlayer;
			Time.frameCount = 0;
			Time.time = 0;
			quit = false;
			pressedButton = null;
			coroutines.Clear();
			Input.Reset();
			PlayerPrefs.Load();
			LoadLevelNow(level, false);
			Frame();
		}

		public static void Frame()
		{
			Time.time = Time.frameCount * Time.step;
			Time.frameCount++;
			StartPass();
			// FixedUpdate and the physics step run exactly once per frame here, with frames a
			// fixed Time.step apart. Unity runs FixedUpdate zero or more times per frame to keep
			// pace with real elapsed time.
			Broadcast("FixedUpdate");
			Physics.Step();
			StartPass();
			Broadcast("Update");
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
				if (c.lastFrame == Time.frameCount || Time.time + 1e-4f < c.resumeAt) continue;
				if (!Step(c)) coroutines.Remove(c);
			}
			Broadcast("LateUpdate");
			guiLines = new List<string>();
			// OnGUI is called once per frame here. Unity calls it once per GUI event, so at least
			// twice a frame, for layout and repaint.
			Broadcast("OnGUI");
			lastGui = guiLines;
			if (pressedButton != null) Console.WriteLine("player: no button or item named " + pressedButton);
			pressedButton = null;
			foreach (var d in destroys.ToList())
			{
				if (d.Value > Time.time + 1e-4f) continue;
				destroys.Remove(d);
				DestroyNow(d.Key);
			}
			coroutines.RemoveAll(c => c.owner.destroyed);
			if (pendingLevel != null) LoadLevelNow(pendingLevel.Value, true);
		}

		/// <summary>Calls the message on every started, enabled script; each GUI pass starts from plain colour and depth.</summary>
		static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
			{
				if (!b.enabled || !b.started) continue;
				GUI.color = Color.white;
				GUI.depth = 0;
				Message(b, message);
			}
		}

		static void StartPass()
		{
			foreach (MonoBehaviour b in Behaviours())
			{
				if (!b.enabled || b.started) continue;
				b.started = true;
				Message(b, "Start");
			}
		}

		// What the start does for typed commands.

		public static void Frames(int count) { for (int i = 0; i < count && !quit; i++) Frame(); }

		/// <summary>Sends OnMouseUpAsButton to the active object of that name, or presses the GUI button; then a frame.</summary>
		public static void Click(string name)
		{
			GameObject go = GameObject.Find(name);
			if (go) Send(go, "OnMouseUpAsButton", new object[0], false);
			else pressedButton = name;
			Frame();
		}

		public static void Key(KeyCode key)
		{
			Input.keysDown.Add(key);
			Frame();
			Input.keysDown.Clear();
		}

		public static void Mouse(bool down, Vector3? at)
		{
			Input.mouseHeld = down;
			if (at.HasValue) Input.mousePosition = at.Value;
			else if (down) Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		}

		public static void Axis(string name, float value) { Input.axes[name] = value; }
		public static void Tilt(float x) { Input.acceleration = new Vector3(x, 0, 0); }

		public static bool SendText(string objectName, string method, string[] args)
		{
			GameObject go = GameObject.Find(objectName);
			return go && Send(go, method, args, true);
		}

		/// <summary>The screen: texts, GUI items (* when highlighted), other textures, then the last GUI pass.</summary>
		public static List<string> Look()
		{
			var lines = new List<string>();
			foreach (GameObject go in Live())
			{
				if (!go.activeInHierarchy) continue;
				GUIText text = go.GetComponent<GUIText>();
				if (text && text.enabled) lines.Add(go.name + ": " + text.text);
				GUITexture tex = go.GetComponent<GUITexture>();
				if (!tex || !tex.enabled) continue;
				bool item = go.components.Any(c => c is MonoBehaviour && Methods(c.GetType(), "OnMouseUpAsButton").Length > 0);
				lines.Add(item ? "[" + go.name + "]" + (tex.color.r > .5f ? "*" : "") : go.name + " <" + (tex.texture ? tex.texture.name : "") + ">");
			}
			lines.AddRange(lastGui);
			return lines;
		}

		public static string Where(string name)
		{
			GameObject go = GameObject.Find(name);
			if (!go) return "no active object named " + name;
			Vector3 scale = go.transform.localScale;
			string s = name + " at " + go.transform.position + " facing " + go.transform.eulerAngles
				+ string.Format(CultureInfo.InvariantCulture, " scale ({0:F3}, {1:F3}, {2:F3})", scale.x, scale.y, scale.z);
			if (go.GetComponent<GUITexture>() is GUITexture tex) s += " alpha " + tex.color.a.ToString("F2", CultureInfo.InvariantCulture);
			if (go.GetComponent<GUIText>() is GUIText t) s += " offset " + t.pixelOffset;
			if (go.GetComponent<Camera>() is Camera cam) s += " viewport " + cam.rect;
			if (go.GetComponent<Renderer>() is Renderer r)
				s += (r.enabled ? " shown" : " hidden") + (r.material ? " material " + r.material.name + (r.material.mainTexture ? " texture " + r.material.mainTexture.name : "") : "");
			return s;
		}
	}
}
