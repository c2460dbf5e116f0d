using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The example host: does the engine player's part, taking one command a line, each followed by one
/// frame: send OBJECT METHOD [ARG], click OBJECT, key KEYCODE, wait SECONDS, show.
/// </summary>
public static class Host
{
	static void Main()
	{
		Start();
		string line;
		while (!Engine.Quitting && (line = Console.ReadLine()) != null)
		{
			Command(line);
		}
	}

	/// <summary>
	/// Forgets everything and loads scene 0, as the player does when the game starts.
	/// </summary>
	public static void Start()
	{
		Engine.Reset();
		Engine.SceneBuilder = Scenes.Build;
		Application.LoadLevel(0);
		Engine.Frame();
	}

	public static void Command(string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) return;
		Console.WriteLine("> " + line);
		string unknown = Do(word);
		if (unknown != null)
		{
			Console.WriteLine(unknown);
			return;
		}
		Engine.Frame();
	}

	/// <summary>
	/// Carries out the command and answers null, or says why it can't and does nothing.
	/// </summary>
	static string Do(string[] word)
	{
		if (word[0] != "show" && word.Length < 2) return "unknown command " + word[0];
		GameObject target = word.Length > 1 ? GameObject.Find(word[1]) : null;
		switch (word[0])
		{
		case "send":
			if (target == null || word.Length < 3) return "unknown object " + word[1];
			if (word.Length < 4)
			{
				target.SendMessage(word[2]);
			}
			else if (int.TryParse(word[3], out int number))
			{
				target.SendMessage(word[2], number);
			}
			else
			{
				GameObject other = GameObject.Find(word[3]);
				Collider collider = other == null ? null : other.GetComponent<Collider>();
				if (collider == null) return "unknown object " + word[3];
				target.SendMessage(word[2], collider);
			}
			return null;
		case "click":
			Button button = target == null ? null : target.GetComponent<Button>();
			if (button == null) return "unknown object " + word[1];
			if (button.enabled)
			{
				button.onClick.Invoke();
			}
			else
			{
				Console.WriteLine(word[1] + " is disabled");
			}
			return null;
		case "key":
			if (!Enum.TryParse(word[1], out KeyCode key)) return "unknown key " + word[1];
			Engine.HoldKey(key);
			return null;
		case "wait":
			if (!double.TryParse(word[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds)) return "unknown time " + word[1];
			Engine.Run(seconds);
			return null;
		case "show":
			Console.WriteLine("scene " + Application.loadedLevel + ", timeScale " + Time.timeScale);
			foreach (GameObject obj in Engine.Objects)
			{
				if (obj.transform.parent == null) Show(obj, "  ");
			}
			return null;
		default:
			return "unknown command " + word[0];
		}
	}

	/// <summary>
	/// Prints an active object and its state, then its active children, indented.
	/// </summary>
	static void Show(GameObject obj, string indent)
	{
		if (!obj.activeInHierarchy) return;
		string state = "";
		foreach (Component component in obj.GetComponents<Component>())
		{
			if (component is Text text) state += " \"" + text.text + "\"";
			if (component is AudioSource sound && sound.isPlaying) state += " playing";
			if (component is Behaviour behaviour && !behaviour.enabled) state += " " + component.GetType().Name + " off";
		}
		Console.WriteLine(indent + obj.name + state);
		for (int i = 0; i < obj.transform.childCount; i++)
		{
			Show(obj.transform.GetChild(i).gameObject, indent + "  ");
		}
	}
}
