// The start of the program: plays the Unity player's part. It registers the scene and prefab
// builders, loads the first scene, runs frames and carries out typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class GameHost
{
	public const string FirstScene = "Menu";

	public static void Start()
	{
		Engine.Reset();
		Scenes.Register();
		Engine.LoadScene(FirstScene);
		Engine.Frame();
		Engine.Frame();
	}

	// What the screen shows: a 16:9 view ten units high (Unity's orthographic size 5) around each
	// active camera.
	static Func<GameObject, bool> InView()
	{
		var cams = Engine.AllObjects().Where(c => c.activeInHierarchy && c.GetComponent<Camera>() != null).Select(c => c.transform.position).ToList();
		return g => cams.Any(c => Math.Abs(g.transform.position.x - c.x) <= 8.9f && Math.Abs(g.transform.position.y - c.y) <= 5f);
	}

	// What a finger can tap on screen: tk2d buttons, and other objects with an enabled 3D collider,
	// which EasyTouch reports as touched.
	public static IEnumerable<GameObject> Buttons()
	{
		var seen = InView();
		return Engine.AllObjects().Where(g =>
		{
			var b = g.GetComponent<tk2dUIItem>();
			if (b != null) return b.CanClick && seen(g);
			var box = g.GetComponent<BoxCollider>();
			return box != null && box.enabled && g.activeInHierarchy && seen(g);
		});
	}

	public static string Look()
	{
		var sb = new StringBuilder();
		sb.AppendLine("scene: " + Engine.sceneName);
		var cam = Camera.main;
		if (cam != null) sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "camera: {0:0.##}, {1:0.##}", cam.transform.position.x, cam.transform.position.y));
		var seen = InView();
		foreach (var g in Engine.AllObjects())
		{
			var t = g.GetComponent<tk2dTextMesh>();
			if (t != null && g.activeInHierarchy && t.shown != "" && seen(g)) sb.AppendLine("text " + g.name + ": " + t.shown);
		}
		sb.AppendLine("buttons: " + string.Join(", ", Buttons().Select(b => b.name)));
		return sb.ToString();
	}

	public static bool Tap(string name, int n = 1)
	{
		var g = Buttons().Where(x => x.name == name).Skip(n - 1).FirstOrDefault();
		if (g == null) return false;
		if (g.GetComponent<tk2dUIItem>() != null) return g.GetComponent<tk2dUIItem>().Click();
		HedgehogTeam.EasyTouch.EasyTouch.TouchDown(g);
		return true;
	}

	// What the scenes' inputs send: the joystick's events to Player, and a scrollbar's value.
	public static bool Sendable(string name, string method)
	{
		if (name == "Player") return method == "OnMoveJoy" || method == "OnStopPlayer";
		return method == "set_Value" && Engine.AllObjects().Any(g => g.name == name && g.GetComponent<tk2dUIScrollbar>() != null);
	}

	// Sends an input's message to an active object, as an inspector-wired event would; numbers fill
	// the method's parameters in order (two for a Vector2).
	public static bool Send(string name, string method, float[] numbers)
	{
		if (!Sendable(name, method)) return false;
		var g = Engine.AllObjects().FirstOrDefault(x => x.name == name && x.activeInHierarchy);
		if (g == null) return false;
		foreach (var m in g.GetComponents<MonoBehaviour>())
		{
			var mi = Engine.Find(m.GetType(), method);
			if (mi == null) continue;
			var args = new List<object>();
			int k = 0;
			foreach (var p in mi.GetParameters())
			{
				if (p.ParameterType == typeof(Vector2)) { args.Add(new Vector2(At(numbers, k), At(numbers, k + 1))); k += 2; }
				else args.Add(Convert.ChangeType(At(numbers, k++), p.ParameterType));
			}
			Engine.Call(m, method, args.ToArray());
			return true;
		}
		return false;
	}

	static float At(float[] a, int i) { return i < a.Length ? a[i] : 0f; }

	// Holds the pointer down at x1, moves it to x2 over ten frames, and lets go.
	public static void Drag(float x1, float x2)
	{
		for (int i = 0; i <= 10; i++)
		{
			Engine.Pointer(new Vector3(x1 + (x2 - x1) * i / 10f, 0, 0), true);
			Engine.Frame();
		}
		Engine.Pointer(new Vector3(x2, 0, 0), false);
		Engine.Frame();
	}

	public static string Execute(string line)
	{
		var w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		switch (w[0])
		{
			case "look": return Look();
			case "tap":
				if (w.Length < 2) return "usage: tap NAME [N]\n";
				return Tap(w[1], w.Length > 2 ? int.Parse(w[2]) : 1) ? "" : "no button " + w[1] + " to tap\n";
			case "send":
				if (w.Length < 3) return "usage: send NAME METHOD [numbers]\n";
				if (!Sendable(w[1], w[2])) return "refused: send carries only the joystick (Player OnMoveJoy X Y, Player OnStopPlayer) and a scrollbar's set_Value\n";
				var nums = w.Skip(3).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
				return Send(w[1], w[2], nums) ? "" : "no object " + w[1] + " with " + w[2] + "\n";
			case "drag":
				if (w.Length < 3) return "usage: drag X1 X2\n";
				Drag(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture));
				return "";
			case "wait":
				if (w.Length < 2) return "usage: wait SECONDS\n";
				Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
				return "";
			default: return "commands: look, tap NAME [N], send NAME METHOD [numbers], drag X1 X2, wait SECONDS, quit\n";
		}
	}

	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit") break;
			try { Console.Write(Execute(line)); }
			catch (Exception e) { Console.WriteLine("error: " + e); }
		}
	}
}
