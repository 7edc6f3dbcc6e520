// The host's typed commands: each one stands for what a player does on the phone.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

namespace Host
{
	public class Session
	{
		/// <summary>Starts the game at a scene given by name or build index (default: scene 0).</summary>
		public void Start(string scene)
		{
			Scenes.Register();
			int index = scene == null ? 0 : int.TryParse(scene, out int n) ? n : Engine.SceneIndex(scene);
			if (index < 0 || index >= Engine.SceneCount) throw new ArgumentException("no scene " + scene);
			Engine.LoadNow(index);
		}

		public void Execute(string line)
		{
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) return;
			Engine.Print("> " + line.Trim());
			try { Run(w); }
			catch (TargetInvocationException e) { Engine.Report(e.InnerException); }
			catch (Exception e) { Engine.Print("[host] " + e.Message); }
		}

		static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

		void Run(string[] w)
		{
			switch (w[0])
			{
				case "tap": Tap(w[1], w.Length > 2 ? w[2] : null); Frames(1); break;
				case "page": Object(w[1]).GetComponent<HorizontalScrollSnap>().TurnTo(int.Parse(w[2])); Frames(1); break;
				case "set": Set(Object(w[1]), w[2]); Frames(1); break;
				case "key": Input.Press(Enum.Parse<KeyCode>(w[1])); Frames(1); break;
				case "swipe": Swipe(Number(w[1]), Number(w[2]), w.Length > 3 ? Number(w[3]) : 0.1f); break;
				case "hit": Hit(w[1]); Frames(1); break;
				case "enter": Enter(w[1]); Frames(1); break;
				case "wait": Frames((int)Math.Round(Number(w[1]) / Engine.FrameTime)); break;
				case "show": Show(); break;
				case "prefs": foreach (string p in PlayerPrefs.Lines()) Engine.Print("[pref] " + p); break;
				case "quit": Engine.QuitRequested = true; break;
				default: Engine.Print("[host] unknown command " + w[0]); break;
			}
		}

		static void Frames(int n)
		{
			for (int i = 0; i < n && !Engine.QuitRequested; i++) Engine.Step();
		}

		static GameObject Object(string nameOrTag) =>
			GameObject.Find(nameOrTag) ?? GameObject.FindGameObjectWithTag(nameOrTag) ?? throw new ArgumentException("no active object " + nameOrTag);

		/// <summary>A button: the public method of the active component of that type.</summary>
		static void Tap(string target, string arg)
		{
			int dot = target.LastIndexOf('.');
			string type = target.Substring(0, dot), method = target.Substring(dot + 1);
			Component c = Engine.SceneObjects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Component>())
				.FirstOrDefault(x => x.GetType().Name == type) ?? throw new ArgumentException("no active " + type);
			MethodInfo m = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
				.First(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
			m.Invoke(c, arg == null ? null : new object[] { int.Parse(arg) });
		}

		/// <summary>A slider's value, or a toggle on or off; the scene's wiring then runs.</summary>
		static void Set(GameObject go, string value)
		{
			if (go.GetComponent<Slider>() is Slider s && s != null) s.value = Number(value);
			else go.GetComponent<Toggle>().isOn = value == "on" || value == "true" || value == "1";
			if (Scenes.OnChange.TryGetValue(go, out Action changed)) changed();
		}

		/// <summary>A finger goes down, moves by (dx, dy) pixels and lifts after the given seconds.</summary>
		static void Swipe(float dx, float dy, float seconds)
		{
			var start = new Vector2(400, 300);
			Input.AddTouch(new Touch { phase = TouchPhase.Began, position = start });
			Frames(1);
			Frames(Math.Max(0, (int)Math.Round(seconds / Engine.FrameTime) - 1));
			Input.AddTouch(new Touch { phase = TouchPhase.Ended, position = start + new Vector2(dx, dy) });
			Frames(1);
		}

		static GameObject Ball() =>
			GameObject.FindGameObjectWithTag("RBall") ?? GameObject.FindGameObjectWithTag("GBall") ?? throw new ArgumentException("no live ball");

		// What the ball touches: the contact lasts until the ball hits or enters something else.
		GameObject touching, touched;
		Collision onTouching, onTouched;

		void Leave()
		{
			if (touching != null && touched != null)
			{
				Engine.SendToAll(touching, "OnCollisionExit", onTouching);
				Engine.SendToAll(touched, "OnCollisionExit", onTouched);
			}
			touching = null;
		}

		/// <summary>The live ball (red, else ghost) collides with the object of that tag: enter on both sides; the exit
		/// follows when the ball next hits or enters something.</summary>
		void Hit(string tag)
		{
			GameObject ball = Ball(), other = GameObject.FindGameObjectWithTag(tag) ?? throw new ArgumentException("no active object tagged " + tag);
			Leave();
			Vector3 normal = (ball.transform.position - other.transform.position).normalized;
			if (normal == Vector3.zero) normal = Vector3.up;
			var point = new ContactPoint { point = ball.transform.position, normal = normal };
			var onBall = new Collision { gameObject = other, contacts = new[] { point } };
			var onOther = new Collision { gameObject = ball, contacts = new[] { new ContactPoint { point = point.point, normal = -normal } } };
			(touching, touched, onTouching, onTouched) = (ball, other, onBall, onOther);
			Engine.SendToAll(ball, "OnCollisionEnter", onBall);
			Engine.SendToAll(other, "OnCollisionEnter", onOther);
		}

		/// <summary>The live red ball enters the trigger of that name or tag.</summary>
		void Enter(string nameOrTag)
		{
			GameObject ball = GameObject.FindGameObjectWithTag("RBall") ?? throw new ArgumentException("no live red ball");
			Leave();
			Engine.SendToAll(Object(nameOrTag), "OnTriggerEnter", ball.GetComponent<Collider>());
		}

		/// <summary>The path below the top object, e.g. HUD/Target.</summary>
		static string Path(Transform t) => t.parent == null || t.parent.parent == null ? t.name : Path(t.parent) + "/" + t.name;

		/// <summary>Prints every active, enabled, non-empty text.</summary>
		static void Show()
		{
			foreach (GameObject go in Engine.SceneObjects.Where(o => o.activeInHierarchy).ToList())
				if (go.GetComponent<Text>() is Text t && t != null && t.enabled && t.text != "")
					Engine.Print("[text] " + Path(go.transform) + ": " + t.text);
		}
	}

	public static class Program
	{
		public static void Main(string[] args)
		{
			var session = new Session();
			session.Start(args.Length > 0 ? args[0] : null);
			string line;
			while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) session.Execute(line);
		}
	}
}
