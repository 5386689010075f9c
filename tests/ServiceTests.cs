/*
 * Exercises mission progress and notices, the sound controller, stored preferences, the account
 * panel against a local Server, and the JSON parser. Mission tests seed counters through
 * SecurePlayerPrefs and then read either GetMissionStats or the notice panels spawned under
 * MissionController/Canvas. Preference tests read the file at PlayerPrefs.path directly and point
 * PLAYERPREFS_FILE at a copy to imitate a restart. The account test points RAINFALL_URL at a local
 * server and stops it in finally, so a failing assert does not leave it running.
 */
using System;
using System.IO;
using System.Linq;
using RainFallServer;
using SimpleJSON;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class ServiceTests : GameTest
	{
		/// <summary>
		/// With 60 fixed coins and a distance of 250, the first goal reads "Completo". Distance 300
		/// completes the mission later, so 250 leaves 50 missing and no reward is available.
		/// </summary>
		[Fact]
		public void MissionStatsTellWhatIsMissingAndAGameOverShowsEachNoticeOnce()
		{
			SecurePlayerPrefs.SetInt("FixedCoins", 60);
			SecurePlayerPrefs.SetInt("Distance", 250);
			MissionStats stats = MissionController.GetMissionStats(Mission.PRINCIPIANTE);
			Assert.True(stats.firstGoal && !stats.secondGoal && !stats.rewardAvaliabe);
			Assert.Equal("Completo", stats.firstMissing);
			Assert.Equal("50", stats.secondMissing);

			SecurePlayerPrefs.SetInt("Distance", 300);
			// Two game overs are played, but MISSION sounds only on the first. Only one notice
			// exists afterwards, and MissionCompleted is stored as 1.
			for (int run = 0; run < 2; run++)
			{
				Engine.output.Clear();
				Play();
				Calm();
				Hit("Meteor");
				Do("wait 2.1");
				Assert.Equal(run == 0, Saw("sound MISSION"));
			}
			Transform canvas = GameObject.Find("MissionController/Canvas").transform;
			Assert.Equal(1, canvas.childCount);
			Assert.Equal("Principiante", canvas.GetChild(0).GetComponent<MissionPanelBehaviour>().title.text);
			Assert.Equal(1, SecurePlayerPrefs.GetInt("MissionCompleted" + Mission.PRINCIPIANTE));
			Do("wait 1");
			Assert.False(canvas.GetChild(0).gameObject.activeSelf);
		}

		/// <summary>
		/// The notice is active at 2.9 seconds and inactive by 3.1, so its display time falls
		/// between the two.
		/// </summary>
		[Fact]
		public void ANoticeHidesAfterItsTime()
		{
			Persistent();
			MissionController missions = Find<MissionController>();
			missions.SpawnMission("Destruidor", Mission.DESTRUIDOR);
			GameObject notice = GameObject.Find("MissionController/Canvas").transform.GetChild(0).gameObject;
			Do("wait 2.9");
			Assert.True(notice.activeSelf);
			Do("wait 0.2");
			Assert.False(notice.activeSelf);
		}

		[Fact]
		public void TimeMissionsCountInMinutesAndEveryMissionCompletes()
		{
			// PlayedTime 15 completes the time mission below, so 12.25 leaves 2.75 minutes, which
			// is shown to one decimal as "2.8 min". The FACEBOOK mission reports an empty string.
			SecurePlayerPrefs.SetFloat("PlayedTime", 12.25f);
			Assert.Equal("2.8 min", MissionController.GetMissionStats(Mission.JOGANDO_PRA_VALER).firstMissing);
			Assert.Equal("", MissionController.GetMissionStats(Mission.FACEBOOK).firstMissing);

			SecurePlayerPrefs.SetFloat("PlayedTime", 15);
			SecurePlayerPrefs.SetInt("FixedCoinsJEGUE_DOURADO", 50000);
			Persistent();
			// CheckMissions spawns a notice for each completed mission in order: the time mission,
			// then FICANDO_RICO from the 50000 seeded coins.
			Find<MissionController>().CheckMissions();
			Assert.Equal(new[] { "Jogando pra Valer", "Ficando Rico" }, GameObject.Find("MissionController/Canvas").GetComponentsInChildren<MissionPanelBehaviour>().Select(p => p.title.text));
			Assert.Equal(1, SecurePlayerPrefs.GetInt("MissionCompleted" + Mission.FICANDO_RICO));
		}

		[Fact]
		public void SoundPlaysEffectsAndMusicMutesFadesAndStops()
		{
			Persistent();
			SoundController.PlaySound(GameSounds.COIN);
			SoundController.PlayMusic(3, 0.5f, true);
			SoundController.StartPlayerEngineSource(true);
			Assert.True(Saw("sound COIN") && Saw("play music3 (loop) volume 0.5") && Saw("play engine (loop)"));
			// ToggleSound(true) silences effects until ToggleSound(false). From volume 0.5, the
			// fade is between 0.2 and 0.3 after half a second and has stopped the track by 1.1
			// seconds.
			SoundController.ToggleSound(true);
			SoundController.PlaySound(GameSounds.HIT);
			Assert.False(Saw("sound HIT"));
			SoundController.ToggleSound(false);
			SoundController.PlaySound(GameSounds.HIT);
			Assert.True(Saw("sound HIT"));
			SoundController.StartPlayerEngineSource(false);
			Assert.True(Saw("stop engine"));
			SoundController.FadeOutMusic();
			Do("wait 0.5");
			Assert.InRange(SoundController.instance.musicSource.volume, 0.2f, 0.3f);
			Do("wait 0.6");
			Assert.True(Saw("stop music3"));
			Assert.False(SoundController.instance.musicSource.isPlaying);
		}

		[Fact]
		public void SavesSurviveARestartAreNotPlainTextAndDeleteAllWipesThem()
		{
			SecurePlayerPrefs.SetInt("Coins", 987654);
			SecurePlayerPrefs.SetFloat("PlayedTime", 2.5f);
			SecurePlayerPrefs.SetString("Name", "Maria Silva");
			string saved = File.ReadAllText(PlayerPrefs.path);
			Assert.DoesNotContain("987654", saved);
			Assert.DoesNotContain("Maria", saved);

			// Reads after the switch come from the copied file, so the values survive. A key that
			// was never written reads as 0.
			string restarted = PlayerPrefs.path + ".restart";
			File.Copy(PlayerPrefs.path, restarted);
			Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", restarted);
			Assert.Equal(987654, SecurePlayerPrefs.GetInt("Coins"));
			Assert.Equal(2.5f, SecurePlayerPrefs.GetFloat("PlayedTime"));
			Assert.Equal("Maria Silva", SecurePlayerPrefs.GetString("Name"));
			Assert.Equal(0, SecurePlayerPrefs.GetInt("Missing"));

			Load("SplashScreen");
			// ClearPlayerPrefs is set before Step, so the wipe happens on the first frame.
			// Afterwards strings read back empty.
			Find<MissionController>().ClearPlayerPrefs = true;
			Engine.Step();
			Assert.Equal(0, SecurePlayerPrefs.GetInt("Coins"));
			Assert.Equal(string.Empty, SecurePlayerPrefs.GetString("Name"));
		}

		[Fact]
		public void AValueCopiedUnderAnotherKeyDoesNotRead()
		{
			// The stored text for Coins is copied raw under FixedCoins and reads as 0 there, so a
			// stored value only reads back under the key it was written with.
			SecurePlayerPrefs.SetInt("Coins", 10);
			PlayerPrefs.SetString("FixedCoins", PlayerPrefs.GetString("Coins"));
			Assert.Equal(0, SecurePlayerPrefs.GetInt("FixedCoins"));
		}

		[Fact]
		public void AccountGetsAnIdLogsInAndOutAndSavesKeysOnTheServer()
		{
			Server server = new Server(0) { output = line => { } };
			try
			{
				Environment.SetEnvironmentVariable("RAINFALL_URL", server.url);
				Environment.SetEnvironmentVariable("FACEBOOK_USER", "Maria");
				SecurePlayerPrefs.SetInt("Coins", 7);
				// Reaching the menu obtains an id starting with "anon-", shows it as the user name
				// and uploads Coins 7 under it. The first Login logs in as the configured user
				// with a picture. The second logs back out to the id and clears the picture.
				ToMenu();
				string id = SecurePlayerPrefs.GetString("RainFallAnonymousID");
				Assert.StartsWith("anon-", id);
				Assert.Equal(id, TextOf("UserName"));
				Assert.Equal("7", server.saved[id]["Coins"]);

				Do("click Login", "wait 0.1");
				Assert.Equal("Maria", TextOf("UserName"));
				Assert.NotNull(Named("Picture"));
				Assert.Contains("FBIsLogged: True", TextOf("DebugText"));
				Do("click Login", "wait 0.1");
				Assert.Equal(id, TextOf("UserName"));
				Assert.Null(RainFall.instance.userPicture);

				Do("click ShowRanking", "wait 3.5");
				Assert.Equal("Ranking", Engine.activeScene);
			}
			finally
			{
				server.Stop();
			}
		}

		[Fact]
		public void WithoutServerUserOrNetworkThePanelStillWorks()
		{
			// With no server configured, no id is received and the name stays empty. Login is
			// marked as called but neither completes nor stays in progress. Losing reachability
			// shows "Sem conexao" and the alert within 0.1 seconds.
			ToMenu();
			Assert.Equal(0, SecurePlayerPrefs.GetInt("RainFallReceivedAnonymousID"));
			Assert.Equal(string.Empty, TextOf("UserName"));
			Do("click Login", "wait 0.1");
			Assert.True(RainFall.instance.LoginCalled);
			Assert.False(RainFall.instance.loginComplete || RainFall.instance.isLoggingFacebook);
			Assert.Contains("LoginComplete: False", TextOf("DebugText"));

			Application.internetReachability = NetworkReachability.NotReachable;
			Do("wait 0.1");
			Assert.Equal("Sem conexao", TextOf("UserName"));
			Assert.NotNull(Named("NoConnectionAlert"));
		}

		[Fact]
		public void JsonParsesObjectsArraysStringsNumbersAndLiterals()
		{
			JSONNode node = JSON.Parse(" {\"id\": \"a\\\"b\\u0041\\n\", \"n\": -1.5e2, \"ok\": true, \"no\": null, \"list\": [1, {\"x\": []}], \"o\": {\"k\": \"v\"}} ");
			Assert.Equal("a\"bA\n", node["id"].Value);
			Assert.Equal("-1.5e2", node["n"].Value);
			Assert.Equal("true", node["ok"].Value);
			Assert.Equal(string.Empty, node["no"].Value);
			Assert.Equal("v", node["o"]["k"].Value);
			Assert.Null(node["missing"]);
			Assert.Throws<FormatException>(() => JSON.Parse("{\"a\": }"));
			Assert.Throws<FormatException>(() => JSON.Parse("[1, 2"));
			Assert.Throws<FormatException>(() => JSON.Parse("{\"a\": 1} x"));
		}
	}
}
