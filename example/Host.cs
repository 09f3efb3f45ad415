// The host: loads the game's scenes (built in code by Scenes/StageKit) and plays typed commands
// as a player's input, one a line. After each command it returns the new log lines (sounds, ads,
// URLs, server posts) and one status line. The console program and the tests both use it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public class Host
{
	public const string Help = "commands: tap NAME | press [Type.]METHOD [ARG] | wait SECONDS | swipe NAME DX DY | tilt X Y Z | pause | resume | quit";
	const int Settle = 3;   // frames run after a tap or press (0.1 s), so short Invokes land

	readonly List<string> log = new List<string>();
	static readonly Type[] behaviours = new[] { typeof(GameManager), typeof(UIWidget), typeof(Host) }
		.SelectMany(t => t.Assembly.GetTypes()).Where(t => typeof(MonoBehaviour).IsAssignableFrom(t)).ToArray();

	public bool Done { get; private set; }

	// prefsFile: where saves go (null: memory only). Starts from a clean engine.
	public Host(string prefsFile = null)
	{
		Engine.PrefsFile = prefsFile;
		Engine.Reset();
		Engine.SceneBuilder = Scenes.Build;
		Engine.Log = log.Add;
	}

	public List<string> Start(string scene)
	{
		Engine.LoadScene(scene);
		Frames(Settle);
		return Output();
	}

	public List<string> Run(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return new List<string>();
		if (w[0] == "quit") { Done = true; return new List<string>(); }
		try { Do(w); }
		catch (CommandError e) { log.Add("? " + e.Message); }
		catch (Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Engine.MouseHeld = false;
			Engine.Touches.Clear();
			log.Add("! " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
		}
		return Output();
	}

	void Do(string[] w)
	{
		switch (w[0])
		{
			case "tap": Tap(Target(Arg(w, 1), true)); break;
			case "press": Press(Arg(w, 1), w.Length > 2 ? string.Join(" ", w.Skip(2)) : null); break;
			case "wait": Engine.Run(Number(Arg(w, 1))); break;
			case "swipe": Swipe(Target(Arg(w, 1), true), Number(Arg(w, 2)), Number(Arg(w, 3))); break;
			case "tilt":
				Engine.Acceleration = new Vector3(Number(Arg(w, 1)), Number(Arg(w, 2)), Number(Arg(w, 3)));
				Frames(Settle);
				break;
			case "pause": Engine.Pause(true); break;
			case "resume": Engine.Pause(false); Frames(Settle); break;
			default: throw new CommandError(Help);
		}
	}

	// A finger on the object's screen point, held one frame: the engine's ray decides what is hit.
	void Tap(GameObject go)
	{
		Vector2 p = Camera.main.WorldToScreenPoint(go.transform.position);
		RaycastHit hit;
		if (!Physics.Raycast(Camera.main.ScreenPointToRay(p), out hit, Mathf.Infinity)) log.Add("(nothing there to hit)");
		else if (hit.transform.gameObject != go) log.Add("(hit " + hit.transform.name + ")");
		Finger(p, TouchPhase.Began);
		Finger(p, TouchPhase.Ended);
		Frames(Settle);
	}

	// A one-finger stroke from the object by (dx, dy) screen pixels over six frames.
	void Swipe(GameObject go, float dx, float dy)
	{
		Vector2 p = Camera.main.WorldToScreenPoint(go.transform.position);
		Finger(p, TouchPhase.Began);
		for (int i = 1; i <= 5; i++) Finger(p + new Vector2(dx * i / 5, dy * i / 5), TouchPhase.Moved);
		Finger(p + new Vector2(dx, dy), TouchPhase.Ended);
		Frames(Settle);
	}

	// One frame with the finger at p (touch and mouse alike); Ended lifts it.
	void Finger(Vector2 p, TouchPhase phase)
	{
		Engine.MousePosition = p;
		Engine.MouseHeld = phase != TouchPhase.Ended;
		Engine.Touches.Clear();
		Engine.Touches.Add(new Touch { position = p, phase = phase });
		Engine.Frame();
		if (phase == TouchPhase.Ended) Engine.Touches.Clear();
	}

	// A finger on a UI button: if a button built for METHOD is shown, calls each method it carries,
	// in its order, as one tap does; a method no button calls is pressed as it is. Each method is
	// called on the first active scene component that has it.
	void Press(string spec, string arg)
	{
		HostButton[] buttons = Engine.Objects.Where(g => g).Select(g => g.GetComponent<HostButton>())
			.Where(b => b != null && b.methods.Any(m => m == spec || m.EndsWith("." + spec) || spec.EndsWith("." + m))).ToArray();
		HostButton shown = buttons.FirstOrDefault(b => b.Shown);
		if (buttons.Length > 0 && shown == null) throw new CommandError("no " + spec + " button is shown");
		foreach (string m in shown?.methods ?? new[] { spec }) Call(m, arg);
		Frames(Settle);
	}

	void Call(string spec, string arg)
	{
		int dot = spec.LastIndexOf('.');
		string type = dot > 0 ? spec.Substring(0, dot) : null, name = spec.Substring(dot + 1);
		Type[] types = behaviours.Where(t => (type == null || t.Name == type) && t.GetMethods().Any(m => m.Name == name)).ToArray();
		foreach (GameObject go in Engine.Objects.ToArray())
		{
			if (!go || !go.activeInHierarchy) continue;
			foreach (Type t in types)
			{
				Component c = go.GetComponent(t);
				MethodInfo m = c == null ? null : c.GetType().GetMethods().FirstOrDefault(x => x.Name == name
					&& (arg == null ? x.GetParameters().All(p => p.IsOptional) : x.GetParameters().Length == 1));
				if (m == null) continue;
				object[] args = m.GetParameters().Select(p => arg == null ? Type.Missing : Convert(arg, p.ParameterType)).ToArray();
				m.Invoke(c, args);
				return;
			}
		}
		throw new CommandError("nothing active answers " + spec + (arg == null ? "" : " " + arg));
	}

	static object Convert(string arg, Type type)
	{
		if (type == typeof(string)) return arg;
		if (type == typeof(int)) return int.Parse(arg);
		if (type == typeof(float)) return Number(arg);
		if (type == typeof(bool)) return bool.Parse(arg);
		GameObject go = Target(arg, false);
		return type == typeof(GameObject) ? go : go.GetComponent(type);
	}

	// The active scene object of that name; for taps one on screen, with an enabled collider, frontmost.
	static GameObject Target(string name, bool onScreen)
	{
		List<GameObject> all = Engine.Objects.Where(g => g.activeInHierarchy && g.name == name).ToList();
		if (all.Count == 0 && GameObject.Find(name) is GameObject found) all.Add(found);
		if (all.Count == 0) throw new CommandError("no active object " + name);
		if (!onScreen) return all[0];
		all = all.Where(g => Visible(g)).ToList();
		if (all.Count == 0) throw new CommandError(name + " is not on screen");
		return all.OrderBy(g => g.GetComponent<Collider>() is Collider c && c.enabled ? 0 : 1).ThenBy(g => g.transform.position.z).First();
	}

	static bool Visible(GameObject go)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
		return p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
	}

	// The stage number the panel's two number sprites show (" 21"); the clear screen has none.
	static string StageNumber(InterfaceManager ui, string panel)
	{
		if (panel == "clear") return "";
		string prefix = panel + "." + (panel == "menu" ? "Menu" : "Joint") + "StNum";
		return " " + string.Concat(new[] { "10", "01" }.Select(d => ((UISprite)Wire.Get(ui, prefix + d + "_sprt")).spriteName.LastOrDefault()));
	}

	static void Frames(int n) { for (int i = 0; i < n; i++) Engine.Frame(); }

	static string Arg(string[] w, int i)
	{
		if (i >= w.Length) throw new CommandError(Help);
		return w[i];
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	List<string> Output()
	{
		List<string> lines = new List<string>(log);
		log.Clear();
		lines.Add(Status());
		return lines;
	}

	// "= SCENE | wall BgNN | up CLOSE-UP | SPEAKER「LINE」 [tap] [close] | items 1:NAME (ItemN_use) | menu NN/clear/joint NN | blocked"
	public string Status()
	{
		string s = "= " + Engine.SceneName;
		GameManager gm = Object.FindObjectOfType<GameManager>();
		if (gm == null || gm.Screen == null) return s;
		if (Engine.SceneName.Contains("st")) s += " | wall Bg" + (gm.Screen.StagetState + 1).ToString("00");
		if (!string.IsNullOrEmpty(gm.Upscreen.NowUpStr)) s += " | up " + gm.Upscreen.NowUpStr;
		InterfaceManager.Tool tool = gm.Interface.tool;
		UILabel speaker = (UILabel)Wire.Get(gm.Chara, "chara.namelabel");
		if (tool.serifu_frame.activeInHierarchy) s += " | " + (speaker.gameObject.activeInHierarchy ? speaker.text : "") + "「" + tool.serifu_label.text + "」";
		if (tool.btn_tap.activeInHierarchy) s += " [tap]";
		if (tool.upscreen_close.activeInHierarchy) s += " [close]";
		UISprite[] slots = (UISprite[])Wire.Get(gm.Item, "UseItemSprite");
		string items = string.Join(" ", slots.Select((x, i) => x.enabled ? (i + 1) + ":" + x.spriteName : null).Where(x => x != null));
		if (items != "") s += " | items " + items + (string.IsNullOrEmpty(gm.Item.item_state) ? "" : " (" + gm.Item.item_state + ")");
		foreach (string panel in new[] { "menu", "clear", "joint" })
			if (((GameObject)Wire.Get(gm.Interface, panel + ".obj")).activeInHierarchy) s += " | " + panel + StageNumber(gm.Interface, panel);
		if (gm.Interface.tk2d_collider.GetComponent<Collider>().enabled) s += " | blocked";
		return s;
	}
}

// A UI button as the scene wires it: a tap on it calls its `methods` in order (press METHOD). It
// takes the tap only while active in the hierarchy, its widget enabled and its collider, if any, on.
public class HostButton : MonoBehaviour
{
	public string[] methods;

	public bool Shown
	{
		get
		{
			return gameObject.activeInHierarchy && (GetComponent<UIWidget>() is not UIWidget w || w.enabled)
				&& (GetComponent<Collider2D>() is not Collider2D c || c.enabled);
		}
	}
}

// A command that cannot be carried out (unknown command, missing argument, no such target).
public class CommandError : Exception
{
	public CommandError(string message) : base(message) { }
}
