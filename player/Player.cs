// The start, in Unity's place as host: builds the scene that Unity would load, then plays it from the
// commands read on standard input, one a line, each followed by one frame (see README.md).
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
	static readonly Regex levelName = new Regex(@"^Y(\d+)level$");

	static void Main()
	{
		Build(typeof(DGame).Assembly.GetTypes().Where(t => levelName.IsMatch(t.Name))
			.OrderBy(t => int.Parse(levelName.Match(t.Name).Groups[1].Value)).ToArray());
		Console.WriteLine(Line());
		string command;
		while ((command = Console.ReadLine()) != null)
		{
			Console.WriteLine(Run(command));
		}
	}

	// The camera, the inactive prefabs (the Game, one level a script) and the game manager; then the first frame.
	public static void Build(params Type[] levels)
	{
		Frame.Reset();
		new GameObject("Main Camera").AddComponent<Camera>();
		var prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);
		var game = Child(prefabs, "Game");
		Child(game, "IndicePanel").SetActive(false);
		Child(game, "ButtonNbLevel").AddComponent<Image>();
		game.AddComponent<DGame>().levels = levels.Select(t => Level(Child(prefabs, t.Name), t)).ToArray();
		new GameObject("GameManager").AddComponent<ZGameManager>().game = game;
		Frame.Step();
	}

	static GameObject Child(GameObject parent, string name)
	{
		var g = new GameObject(name);
		g.transform.parent = parent.transform;
		return g;
	}

	// The script on the root, and a blank placeholder for each public engine field left null.
	static GameObject Level(GameObject root, Type type)
	{
		var script = root.AddComponent(type);
		if (script is Y32level y32)
		{
			y32.dragObject = Child(root, "main");
			y32.dragObject.AddComponent<CircleCollider2D>();
			y32.main = y32.dragObject.transform;
			y32.main.position = new Vector3(-3, 0, 0);
			y32.finish = Child(root, "finish").transform;
			y32.finish.position = new Vector3(3, 0, 0);
			y32.lvl32 = root;
		}
		foreach (var f in type.GetFields())
		{
			var element = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if (!typeof(UnityEngine.Object).IsAssignableFrom(element))
			{
				continue;
			}
			var value = f.GetValue(script);
			if (value is Array array)
			{
				for (int i = 0; i < array.Length; i++)
				{
					array.SetValue(array.GetValue(i) ?? Blank(root, f.Name + "[" + i + "]", element), i);
				}
			}
			else if (value == null)
			{
				f.SetValue(script, Blank(root, f.Name, element));
			}
		}
		if (script is Y25level y25)
		{
			// The four regions round the circle: top, right, bottom, left.
			var centres = new[] { new Vector2(0, 100), new Vector2(100, 0), new Vector2(0, -100), new Vector2(-100, 0) };
			for (int i = 0; i < centres.Length; i++)
			{
				y25.rect[i].position = centres[i];
				y25.rect[i].rect = new Rect(-25, -25, 50, 50);
			}
		}
		return root;
	}

	static object Blank(GameObject root, string name, Type type)
	{
		if (type == typeof(Sprite))
		{
			return new Sprite { name = name };
		}
		var g = Child(root, name);
		return type == typeof(GameObject) ? g : type == typeof(Transform) ? g.transform : g.AddComponent(type);
	}

	public static MonoBehaviour OnScreen()
	{
		return Frame.Running().FirstOrDefault(b => levelName.IsMatch(b.GetType().Name));
	}

	// The level's name, then its public Image, Text and GameObject fields.
	public static string Line()
	{
		var level = OnScreen();
		if (level == null)
		{
			return "no level";
		}
		var line = level.gameObject.name;
		foreach (var f in level.GetType().GetFields())
		{
			var value = f.GetValue(level);
			var values = value as Array ?? new[] { value };
			for (int i = 0; i < values.Length; i++)
			{
				var name = value is Array ? f.Name + "[" + i + "]" : f.Name;
				var shown = values.GetValue(i) switch
				{
					Image image => image.sprite?.name ?? "none",
					Text text => "\"" + text.text.Replace("\n", "\\n") + "\"",
					GameObject g => g.activeSelf ? "active" : "inactive",
					_ => null
				};
				if (shown != null)
				{
					line += " " + name + "=" + shown;
				}
			}
		}
		return line;
	}

	// Runs one command and its frames, and returns the line to print.
	public static string Run(string command)
	{
		var words = command.Split(' ');
		var rest = command.Substring(Math.Min(command.Length, words[0].Length + 1));
		float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
		var frames = 1;
		switch (words[0])
		{
			case "send":
				var args = words.Length > 2 ? new object[] { rest.Substring(words[1].Length + 1) } : new object[0];
				foreach (var script in Frame.Running())
				{
					Frame.Send(script, words[1], args);
				}
				break;
			case "type":
				var level = OnScreen();
				if (level?.GetType().GetField("input")?.GetValue(level) is Text input)
				{
					input.text = rest;
				}
				break;
			case "tilt":
				Input.acceleration = new Vector3(Number(1), Number(2), Number(3));
				break;
			case "touch":
				Input.touches = new[] { new Touch { position = new Vector2(Number(1), Number(2)) } };
				break;
			case "lift":
				Input.touches = new Touch[0];
				break;
			case "mouse":
				Input.mousePosition = new Vector3(Number(1), Number(2), 0);
				break;
			case "headset":
				DetectHeadset.plugged = words[1] == "on";
				break;
			case "wait":
				frames = (int)Math.Round(Number(1) / Time.deltaTime);
				break;
			default:
				return "unknown command: " + command;
		}
		for (int i = 0; i < frames; i++)
		{
			Frame.Step();
		}
		return Line();
	}
}
