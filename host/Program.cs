/*
 * Runs the game as a text console. Main seeds the random generator when RANDOM_SEED is set, sends
 * every line the engine reports to Print, and starts the game. It then hands each typed line to
 * Command, which turns it into clicks, holds, touches, keys or slider moves, each usually followed
 * by an engine step. Print and Flush share lastLine and repeats, so a run of identical lines
 * prints once with a count.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	/// <summary>
	/// The start: runs the game from SplashScreen and reads typed commands (one a line) until EOF,
	/// quit or Application.Quit, printing what a player would see and hear.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			string seed = Environment.GetEnvironmentVariable("RANDOM_SEED");
			if (!string.IsNullOrEmpty(seed)) UnityEngine.Random.InitState(int.Parse(seed));
			// Set before Game.Start, so lines reported while the first scene loads already pass
			// through Print.
			Engine.onOutput = Print;
			Game.Start();
			string line;
			// Engine.quitRequested is checked before each read, so a quit from the game ends the
			// loop without waiting for more input.
			while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
			{
				line = line.Trim();
				if (line == string.Empty || line.StartsWith("#")) continue;
				if (line == "quit") break;
				// Flushing first puts a pending repeat count above this echo, and the flush after
				// Command keeps a count with this command's output.
				Flush();
				Console.WriteLine("> " + line);
				string error = Command(line);
				Flush();
				if (error != null) Console.WriteLine("? " + error);
			}
			Flush();
			return 0;
		}

		static string lastLine;
		static int repeats;

		/// <summary>Prints what the game reports; a line repeated at once is counted, not printed again.</summary>
		static void Print(string line)
		{
			// Example: A, A, A, B prints A, then "(A 2 more times)" from the flush, then B.
			if (line == lastLine) { repeats++; return; }
			Flush();
			lastLine = line;
			Console.WriteLine(line);
		}

		static void Flush()
		{
			if (repeats > 0) Console.WriteLine("(" + lastLine + " " + repeats + " more times)");
			// Resetting lastLine means the first line after any flush is printed even if it equals
			// the one before.
			lastLine = null;
			repeats = 0;
		}

		static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		/// <summary>An enabled component of the active scene's objects, by its object's name.</summary>
		static T OnScreen<T>(string name) where T : Behaviour
		{
			// In Unity a component's name is its GameObject's name. Only enabled components count,
			// and the first match wins.
			return Engine.ActiveObjects().SelectMany(g => g.GetComponents<T>()).FirstOrDefault(c => c.name == name && c.enabled);
		}

		/// <summary>Runs one typed command; answers what was wrong with it, or null.</summary>
		public static string Command(string line)
		{
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// rest rejoins the later words with single spaces, so "click  Play" finds Play.
			string rest = w.Length > 1 ? string.Join(" ", w.Skip(1)) : string.Empty;
			try
			{
				switch (w[0])
				{
					case "wait": Engine.Run(Number(w[1])); return null;
					case "click":
						Button button = OnScreen<Button>(rest);
						if (button == null) return "no button " + rest + " on screen";
						if (!button.interactable) return "button " + rest + " is disabled";
						button.onClick.Invoke();
						Engine.Step();
						return null;
					case "press":
					case "release":
						// Unlike OnScreen, this lookup does not check that the component is
						// enabled.
						HoldButton hold = Engine.ActiveObjects().SelectMany(g => g.GetComponents<HoldButton>()).FirstOrDefault(b => b.name == rest);
						if (hold == null) return "no held button " + rest + " on screen";
						if (w[0] == "press") hold.down.Invoke(); else hold.up.Invoke();
						Engine.Step();
						return null;
					case "tap":
						// Touch and release get a step each, so the game sees the finger down in
						// one frame and up in the next.
						Input.Touch(Number(w[1]), Number(w[2]));
						Engine.Step();
						Input.Untouch();
						Engine.Step();
						return null;
					case "touch": Input.Touch(Number(w[1]), Number(w[2])); Engine.Step(); return null;
					case "untouch": Input.Untouch(); Engine.Step(); return null;
					case "key": Input.ReleaseKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); Engine.Step(); return null;
					case "button": Input.PressButton(w[1]); Engine.Step(); return null;
					// axis and tilt only set input without stepping. The game reads them during a
					// later command such as wait.
					case "axis": Input.SetAxis(w[1], Number(w[2])); return null;
					case "tilt": Input.acceleration = new Vector3(Number(w[1]), 0, 0); return null;
					case "slide":
						Slider slider = OnScreen<Slider>(w[1]);
						if (slider == null) return "no slider " + w[1] + " on screen";
						slider.value = Number(w[2]);
						Engine.Step();
						return null;
					case "show": Show(); return null;
					default: return "unknown command " + w[0];
				}
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
			{
				return "bad command: " + line;
			}
		}

		static void Show()
		{
			Console.WriteLine("scene " + Engine.activeScene);
			foreach (GameObject go in Engine.ActiveObjects())
			{
				if (go.name.Contains("Panel")) Console.WriteLine("  panel " + go.name);
				Text text = go.GetComponent<Text>();
				if (text != null && text.enabled && text.text != string.Empty) Console.WriteLine("  text " + go.name + ": " + text.text.Replace("\n", " | "));
				Image image = go.GetComponent<Image>();
				if (image != null && image.enabled && image.sprite != null) Console.WriteLine("  image " + go.name + ": " + image.sprite.name);
				Slider slider = go.GetComponent<Slider>();
				if (slider != null && slider.enabled) Console.WriteLine("  slider " + go.name + ": " + slider.value.ToString(CultureInfo.InvariantCulture));
			}
		}
	}
}
