// Stand-in for the Unity player (the host program): it holds the scene, builds it on a load, runs
// frames (Start, FixedUpdate, Update, tweens, coroutines, destroys and loads at the frame's end) and
// reads the typed commands: wait S, tap, click NAME, swipe DX, screen, quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<IEnumerator> coroutines = new List<IEnumerator>();
		static List<Action> later = new List<Action>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string loading;
		internal static bool building;
		static Action input;

		public static void Register(string scene, Action build) { scenes[scene] = build; }

		// Runs the action at the start of the next frame: the answers of the device's services.
		public static void Later(Action action) { later.Add(action); }

		// Takes the object out of the scene: a template that Instantiate copies.
		public static GameObject Prefab(GameObject go)
		{
			go.prefab = true;
			roots.Remove(go);
			return go;
		}

		internal static IEnumerable<GameObject> all()
		{
			var list = new List<GameObject>();
			void walk(GameObject g) { list.Add(g); foreach (Transform c in g.transform.children) walk(c.gameObject); }
			foreach (GameObject g in roots.ToList()) walk(g);
			return list;
		}

		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

		// Calls the most derived method of that name, private ones too; false when there is none.
		internal static bool call(object target, string name, object arg = null)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo[] found))
			{
				found = new MethodInfo[0];
				for (Type t = type; t != null && found.Length == 0; t = t.BaseType)
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
				methods[(type, name)] = found;
			}
			MethodInfo method = found.FirstOrDefault(m => m.GetParameters().Length == (arg == null ? 0 : 1)) ?? found.FirstOrDefault();
			if (method == null) return false;
			// As in the engine, an exception is logged and the game goes on.
			try { method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
			return true;
		}

		// Starts the player at the scene: whatever an earlier start left is gone.
		public static void Load(string scene)
		{
			foreach (GameObject g in roots.ToList()) kill(g);
			later.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			LeanTween.reset();
			loading = scene;
			endOfFrame();
		}

		static IEnumerable<Behaviour> live() { return all().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Behaviour>()).Where(b => b.enabled && !b.destroyed).ToList(); }

		public static void Frame()
		{
			List<Action> now = later; later = new List<Action>();
			foreach (Action a in now) a();
			foreach (Behaviour b in live()) if (!b.started) { b.started = true; call(b, "Start"); }
			input?.Invoke();
			input = null;
			// FixedUpdate runs exactly once a frame here; Unity runs it on its own fixed step,
			// zero or more times a frame.
			foreach (Behaviour b in live()) if (b.started && b.enabled && b.gameObject.activeInHierarchy) call(b, "FixedUpdate");
			foreach (Behaviour b in live()) if (b.started && b.enabled && b.gameObject.activeInHierarchy) call(b, "Update");
			LeanTween.update();
			// Each routine resumes here once a frame whatever it yields, WaitForEndOfFrame
			// included; Unity resumes that one after rendering and holds other wait objects for
			// their time.
			foreach (IEnumerator c in coroutines.ToList()) if (!c.MoveNext()) coroutines.Remove(c);
			Input.next();
			endOfFrame();
		}

		public static void Wait(float seconds) { for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++) Frame(); }

		static void endOfFrame()
		{
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				if (o is GameObject g) kill(g);
				else if (o is Component c && !c.destroyed)
				{
					if (c is Behaviour b && b.enabled && b.awoken && c.gameObject.activeInHierarchy) call(b, "OnDisable");
					if (c is Behaviour d && d.awoken) call(d, "OnDestroy");
					c.destroyed = true;
				}
			}
			if (loading == null) return;
			string scene = loading;
			loading = null;
			foreach (GameObject g in roots.Where(r => !r.kept).ToList()) kill(g);
			Application.loadedLevelName = scene;
			building = true;
			try { scenes[scene](); } finally { building = false; }
			foreach (GameObject g in roots.ToList()) g.activate();
		}

		static void kill(GameObject g)
		{
			if (g.destroyed) return;
			if (g.activeInHierarchy) g.changed(false);
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform); else roots.Remove(g);
			void gone(GameObject d)
			{
				foreach (Behaviour b in d.components.OfType<Behaviour>().Where(b => b.awoken && !b.destroyed).ToList()) call(b, "OnDestroy");
				foreach (Component c in d.components) c.destroyed = true;
				d.destroyed = true;
				foreach (Transform c in d.transform.children.ToList()) gone(c.gameObject);
			}
			gone(g);
		}

		// One command of the player; false on quit.
		public static bool Command(string line)
		{
			string[] w = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) return true;
			switch (w[0])
			{
				case "quit": return false;
				case "wait": Wait(w.Length > 1 && float.TryParse(w[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float s) ? s : 1); break;
				case "tap": Input.press(Screen.width / 2f); Frame(); Input.release(); Frame(); break;
				case "swipe":
					float dx = w.Length > 1 && float.TryParse(w[1], out float d) ? d : 0;
					Input.press(Screen.width / 2f); Frame();
					for (int i = 1; i <= 10; i++) { Input.mousePosition.x = Screen.width / 2f + dx * i / 10; Frame(); }
					Input.release(); Frame();
					break;
				case "click":
					input = () => {
						tk2dUIItem item = w.Length > 1 ? find(w[1]) : null;
						if (item == null) Console.WriteLine("No button " + (w.Length > 1 ? w[1] : "") + " to click");
						else item.Click();
					};
					Frame();
					break;
				case "screen": screen(); break;
				default: Console.WriteLine("Unknown command: " + w[0] + " (wait S, tap, click NAME, swipe DX, screen, quit)"); break;
			}
			return true;
		}

		static tk2dUIItem find(string path)
		{
			string[] parts = path.Split('/');
			return all().Where(g => g.activeInHierarchy && g.name == parts[parts.Length - 1])
				.Where(g => { Transform t = g.transform; for (int i = parts.Length - 2; i >= 0; i--) if ((t = t.parent) == null || t.name != parts[i]) return false; return true; })
				.Select(g => g.GetComponent<tk2dUIItem>()).FirstOrDefault(i => i != null && i.enabled);
		}

		static void screen()
		{
			void print(GameObject g, int depth)
			{
				if (!g.activeSelf) return;
				string line = new string(' ', depth * 2) + g.name;
				line += " @" + g.transform.position;
				foreach (Renderer r in g.GetComponents<Renderer>()) line += " " + r.show() + (r.enabled ? "" : " (hidden)");
				Console.WriteLine(line);
				foreach (Transform c in g.transform.children) print(c.gameObject, depth + 1);
			}
			foreach (GameObject g in roots.ToList()) print(g, 0);
		}

		// Reads commands, one a line, until quit or the end of the input; the preferences are kept.
		public static void Run(TextReader input)
		{
			string line;
			Frame();
			while ((line = input.ReadLine()) != null && Command(line)) { }
			PlayerPrefs.Save();
		}
	}
}
