// The console host: builds the scene, runs its first frame and plays commands from standard input, one a
// line (wait, click, tap, type, slide, drag, hit, look, quit); each command is the input of one frame.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Scene.Build();
		Engine.Frame();
		string line;
		while ((line = Console.ReadLine()) != null && Run(line))
		{
		}
	}

	// Runs one frame with the command as the player's input; false once the game has quit.
	public static bool Run(string line)
	{
		string[] words = line.Trim().Split(' ');
		string rest = string.Join(" ", words.Skip(1));
		switch (words[0])
		{
			case "wait":
				int frames = (int)Math.Round(Number(words[1]) * (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60));
				for (int i = 0; i < frames; i++)
				{
					Engine.Frame();
				}
				break;
			case "click":
				Engine.Frame(() => Click(rest), true);
				break;
			case "tap":
				Engine.Frame(null, true);
				break;
			case "type":
				Engine.Frame(() => Find(words[1])?.GetComponent<InputField>().text = string.Join(" ", words.Skip(2)));
				break;
			case "slide":
				Engine.Frame(() => Find(words[1])?.GetComponent<Slider>().value = Number(words[2]));
				break;
			case "drag":
				Drag(string.Join(" ", words.Skip(1).SkipLast(2)), new Vector3(Number(words[^2]), Number(words[^1]), 0));
				break;
			case "hit":
				Engine.Frame(() => Hit(string.Join(" ", words.Skip(1).SkipLast(1)), words[^1]));
				break;
			case "look":
				// What the screen shows at the end of the frame.
				Engine.Frame();
				Look();
				break;
			case "quit":
				return false;
			case "":
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
		return !Application.isQuitting;
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	// The newest active object of that name; for a click, the newest one on the screen.
	static GameObject Find(string name, bool onScreen = false)
	{
		GameObject found = Engine.Objects.LastOrDefault(o => o.name == name && o.activeInHierarchy && (!onScreen || OnScreen(o)));
		if (found == null)
		{
			Console.WriteLine((onScreen ? "nothing on the screen is named " : "nothing active is named ") + name);
		}
		return found;
	}

	// UI inside the canvas's rectangle, world objects inside the camera's view: an orthographic camera
	// of size 5 at 16:9 shows x -8.9..8.9 and y -5..5 around it.
	static bool OnScreen(GameObject o)
	{
		Transform canvas = GameObject.FindGameObjectWithTag("Canvas").transform;
		Transform t = o.transform;
		while (t != null && t != canvas)
		{
			t = t.parent;
		}
		Transform view = t == canvas ? canvas : Camera.main.transform;
		Vector2 size = t == canvas ? ((RectTransform)canvas).sizeDelta : new Vector2(17.8f, 10);
		Vector3 at = o.transform.position - view.position;
		return Math.Abs(at.x) <= size.x / 2 && Math.Abs(at.y) <= size.y / 2;
	}

	static void Send(GameObject o, string message, params object[] args)
	{
		foreach (Component c in o.GetComponents<Component>())
		{
			Engine.SendMessage(c, message, args);
		}
	}

	static void Click(string name)
	{
		GameObject o = Find(name, true);
		if (o == null)
		{
			return;
		}
		Button button = o.GetComponent<Button>();
		Toggle toggle = o.GetComponent<Toggle>();
		if (button != null)
		{
			if (button.interactable)
			{
				button.onClick.Invoke();
			}
		}
		else if (toggle != null)
		{
			toggle.isOn = !toggle.isOn;
			toggle.onValueChanged.Invoke(toggle.isOn);
		}
		else
		{
			Send(o, "OnMouseDown");
			Send(o, "OnMouseUp");
		}
	}

	// A drag spans two frames: the item follows the mouse for one, and is let go in the next.
	static void Drag(string name, Vector3 to)
	{
		GameObject o = null;
		Engine.Frame(() =>
		{
			o = Find(name);
			if (o != null)
			{
				Input.mousePosition = to;
				Send(o, "OnMouseDown");
				Send(o, "OnMouseDrag");
			}
		});
		Engine.Frame(() =>
		{
			if (o != null)
			{
				Send(o, "OnMouseUp");
			}
		});
	}

	// The physics stand-in: the object collides with a collider carrying the tag.
	static void Hit(string name, string tag)
	{
		GameObject o = Find(name);
		if (o == null)
		{
			return;
		}
		GameObject other = new GameObject(tag) { tag = tag };
		Send(o, "OnCollisionEnter2D", new Collision2D(other.AddComponent<Collider2D>()));
		UnityEngine.Object.Destroy(other);
	}

	static void Look()
	{
		GameObject[] shown = Engine.Objects.Where(o => o.activeInHierarchy && OnScreen(o)).ToArray();
		foreach (GameObject o in shown)
		{
			Text text = o.GetComponent<Text>();
			if (text != null && text.text != "")
			{
				Console.WriteLine(PathOf(o.transform) + ": " + text.text.Replace("\n", " "));
			}
		}
		foreach (GameObject o in shown)
		{
			Sprite sprite = o.GetComponent<Image>()?.sprite ?? o.GetComponent<SpriteRenderer>()?.sprite;
			if (sprite != null)
			{
				Console.WriteLine(PathOf(o.transform) + ": [" + sprite.name + "]");
			}
		}
		foreach (GameObject o in shown)
		{
			Button button = o.GetComponent<Button>();
			Toggle toggle = o.GetComponent<Toggle>();
			Slider slider = o.GetComponent<Slider>();
			if (button != null)
			{
				Console.WriteLine("[click] " + o.name + (button.interactable ? "" : " (disabled)"));
			}
			else if (toggle != null)
			{
				Console.WriteLine("[click] " + o.name + (toggle.isOn ? " (on)" : " (off)"));
			}
			else if (slider != null)
			{
				Console.WriteLine("[slide] " + o.name + " " + slider.minValue + ".." + slider.maxValue + " = " + slider.value);
			}
			else if (o.GetComponents<MonoBehaviour>().Any(c => new[] { "OnMouseDown", "OnMouseDrag" }.Any(m => c.GetType().GetMethod(m, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null)))
			{
				Console.WriteLine("[click] " + o.name);
			}
		}
	}

	static string PathOf(Transform t)
	{
		return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
	}
}
