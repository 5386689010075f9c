using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>Drives the game as the host does: its scenes, its commands and the engine stand-in's loop.</summary>
	public abstract class GameTest : IDisposable
	{
		protected GameTest()
		{
			Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json"));
			Environment.SetEnvironmentVariable("FACEBOOK_USER", null);
			Environment.SetEnvironmentVariable("RAINFALL_URL", "http://127.0.0.1:1");
			Environment.SetEnvironmentVariable("ARCADE_STICK", null);
			Engine.Reset();
			UnityEngine.Random.InitState(7);
			Game.Register();
		}

		public void Dispose()
		{
			Assert.Empty(Engine.errors);
			File.Delete(PlayerPrefs.path);
		}

		protected static void Do(params string[] commands)
		{
			foreach (string c in commands) Assert.Null(Program.Command(c));
		}

		protected static void Load(string scene) { Engine.LoadScene(scene); }

		protected static T Find<T>() where T : UnityEngine.Object { return (T)UnityEngine.Object.FindObjectOfType(typeof(T)); }

		protected static GameObject Named(string name) { return Engine.ActiveObjects().FirstOrDefault(g => g.name == name); }

		protected static string TextOf(string name) { return Named(name).GetComponent<Text>().text; }

		protected static bool Saw(string line) { return Engine.output.Contains(line); }

		/// <summary>Boots from SplashScreen to the main menu with the first-run panel answered.</summary>
		protected static void ToMenu()
		{
			Game.Start();
			Do("wait 3", "click FirstImersive", "wait 0.2");
		}

		/// <summary>A level after the doors open, with the craft spawned by a tap.</summary>
		protected static GameController Play(string level = "Level1")
		{
			Persistent();
			Load(level);
			Do("wait 0.5", "tap 640 360", "wait 0.1");
			return GameController.instance;
		}

		/// <summary>The kept objects of SplashScreen (sound, saves, account, missions), once.</summary>
		protected static void Persistent()
		{
			if (Find<SoundController>() != null) return;
			Load("SplashScreen");
			Engine.Step();
		}

		/// <summary>Stops the spawner and puts its groups back, so nothing flies at the craft.</summary>
		protected static void Calm()
		{
			SpawnerBehaviour.ToggleSpawn(false);
			foreach (GameObject g in SpawnerBehaviour.instance.spawnedItems) g.SetActive(false);
		}

		protected static PlayerBehaviour Craft { get { return GameController.instance.playerInScene.GetComponent<PlayerBehaviour>(); } }

		/// <summary>Puts an object of that tag on the craft, as a spawned group would bring it.</summary>
		protected static GameObject Hit(string tag, float radius = 0.3f)
		{
			GameObject thing = new GameObject(tag) { tag = tag };
			thing.AddComponent<Collider2D>().radius = radius;
			thing.transform.position = GameController.instance.playerInScene.transform.position;
			Engine.Step();
			return thing;
		}
	}
}
