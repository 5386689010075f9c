/*
 * Level tests drive the game through the GameTest helpers. Each one saves settings with
 * SecurePlayerPrefs, starts a level and feeds scripted commands such as touch, tilt, tap, click
 * and wait. It then reads game objects, UI texts, engine output lines and saved values. Several
 * tests lower public tuning fields on GameController or SpawnerBehaviour after the level starts,
 * so that a win, a cap or a screen edge comes within a few simulated seconds. Counters are checked
 * both under a plain key and under the key with the character's name appended, such as
 * FixedCoinsJEGUE_PADRAO.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class LevelTests : GameTest
	{
		[Fact]
		public void UnlockingKeepsTheHighestLevelAndAnswersFromTheSave()
		{
			Assert.False(ApplicationController.IsUnlocked(2));
			// Unlocking 3 and then 2 must leave 3 saved, so the lower call cannot lower the stored
			// highest, and IsUnlocked(2) still answers true because 2 is below it.
			ApplicationController.UnlockLevel(3);
			ApplicationController.UnlockLevel(2);
			Assert.Equal(3, SecurePlayerPrefs.GetInt("UnlockedLevels"));
			Assert.True(ApplicationController.IsUnlocked(2) && ApplicationController.IsUnlocked(3));
			Assert.False(ApplicationController.IsUnlocked(4));
		}

		[Fact]
		public void LevelStartsWithTipThenATapSpawnsTheSavedCharacter()
		{
			SecurePlayerPrefs.SetString("CurrentItem", "JEGUE_MARLEY");
			GameController game = Play();
			Assert.True(Saw("anim Doors: Open") && Saw("play music1 (loop)"));
			Assert.Equal("Level 1\n Atinja 30 Metros", game.tipText.text);
			Assert.Equal("JEGUE_MARLEY", Craft.playerName);
			Assert.Equal(GameStates.GAME_PLAY, game.GetCurrentGameState());
			Assert.True(SpawnerBehaviour.instance.canSpawn);
		}

		[Theory]
		[InlineData("", "JEGUE_PADRAO")]
		[InlineData("UNKNOWN", "JEGUE_PADRAO")]
		[InlineData("JEGUE_REI", "JEGUE_REI")]
		public void TheCraftIsTheSavedOneElseTheFirst(string saved, string spawned)
		{
			// An empty or unknown saved name falls back to JEGUE_PADRAO; a known name is spawned
			// as it is.
			SecurePlayerPrefs.SetString("CurrentItem", saved);
			Play();
			Assert.Equal(spawned, Craft.playerName);
		}

		[Fact]
		public void TouchMovesTheCraftInsideTheScreenAndAHorizontalDragKeepsItLevel()
		{
			Play();
			Calm();
			Transform craft = Craft.transform;
			Do("touch 640 700", "wait 2");
			// A touch near the top (y 700 of 720) climbs until the craft stops at 5 - 0.5 * 2.7 =
			// 3.65, the same top limit the edge test expects, and climbing tilts it to 10 degrees.
			Assert.Equal(5 - 0.5f * 2.7f, craft.position.y, 3);
			Assert.Equal(10, Craft.playerTransform.rotation.zAngle, 1);
			Do("untouch", "wait 1", "touch 100 500", "touch 1200 520", "wait 0.5");
			// The second touch moves 1100 pixels across but only 20 up, and the craft must come
			// back to 0 degrees.
			Assert.Equal(0, Craft.playerTransform.rotation.zAngle, 1);
		}

		[Theory]
		[InlineData(2, "press Down", -1)]
		[InlineData(3, "tilt 0.5", -1)]
		[InlineData(3, "tilt -0.5", 1)]
		[InlineData(0, "axis ArcStickLeftAnalogY 1", 1)]
		public void ArrowsTiltAndJoystickMoveTheCraftUntilTheEdge(int controller, string command, int direction)
		{
			SecurePlayerPrefs.SetInt("Controller", controller);
			// The variable is set only for the joystick row; passing null removes it, so one row's
			// setting cannot leak into the next.
			System.Environment.SetEnvironmentVariable("ARCADE_STICK", controller == 0 ? "1" : null);
			Persistent();
			Load("Level1");
			Do("wait 0.5", "tap 640 360", "wait 0.1");
			Calm();
			Do(command, "wait 0.3");
			// After 0.3 s the craft must already be more than one unit off the middle on the
			// expected side; a positive tilt moves it down.
			Assert.True(Craft.transform.position.y * direction > 1);
			Do("wait 3");
			// Three seconds later it rests at the edge: 3.65 at the top or -4.5 at the bottom.
			Assert.Equal(direction > 0 ? 5 - 0.5f * 2.7f : -4.5f, Craft.transform.position.y, 3);
		}

		[Fact]
		public void TiltSteersWithASavedSensitivityOfZero()
		{
			SecurePlayerPrefs.SetInt("Controller", 3);
			Persistent();
			SecurePlayerPrefs.SetFloat("Sensibility", 0);
			Play();
			Calm();
			Do("tilt 0.5", "wait 0.3");
			Assert.True(Craft.transform.position.y < -1);
			// A saved sensitivity of 0 still steers, and 1 is saved back in its place.
			Assert.Equal(1, SecurePlayerPrefs.GetFloat("Sensibility"));
		}

		[Fact]
		public void MetersCountFasterTheBarFillsTheRecordIsKeptAndTheObjectiveWins()
		{
			GameController game = Play();
			Calm();
			game.objectiveDistance = 10;
			Do("wait 5");
			// With a 10 m objective, five seconds give 5 M, half the bar (5 / 10 = 0.5), a rate of
			// 0.75 and a speed of -5.5, and 5 is already saved as the best distance.
			Assert.Equal("5 M", game.distanceText.text);
			Assert.Equal(0.75f, game.addMetersRate, 3);
			Assert.Equal(0.5f, game.distanceBar.fillAmount, 3);
			Assert.Equal(5, SecurePlayerPrefs.GetInt("Distance"));
			Assert.Equal(-5.5f, game.gameSpeed);
			Do("wait 4");
			Assert.Equal(GameStates.GAME_WON, game.GetCurrentGameState());
		}

		[Fact]
		public void MeterIntervalAndSpeedStopAtTheirCaps()
		{
			GameController game = Play();
			Calm();
			game.objectiveDistance = 1000;
			Do("wait 60");
			// After 60 s both values have reached their limits: the interval at 0.2 and the speed
			// at -10.
			Assert.Equal(0.2f, game.addMetersRate, 3);
			Assert.Equal(-10f, game.gameSpeed);
		}

		[Fact]
		public void GroupsAppearAtTheSpawnerWithCoinsMoveAndGoBackToThePool()
		{
			Play();
			// At the start exactly one group is active, and it carries two coins with an
			// InfluenceBehaviour each.
			GameObject group = SpawnerBehaviour.instance.spawnedItems.Single(g => g.activeSelf);
			Assert.Equal(2, group.GetComponentsInChildren<InfluenceBehaviour>().Length);
			Assert.InRange(group.transform.position.x, 9, 10);
			Do("wait 1");
			// One second moves the group from about 9.5 to about 4.5, roughly 5 units a second to
			// the left.
			Assert.InRange(group.transform.position.x, 4, 5);
			Do("wait 5.2");
			Assert.False(group.activeSelf);

			// Every group still out: the next spawns are skipped, not waited for.
			foreach (GameObject g in SpawnerBehaviour.instance.spawnedItems) g.SetActive(true);
			SpawnerBehaviour.instance.spawnRate = 0.5f;
			Assert.Equal(GameStates.GAME_PLAY, GameController.instance.GetCurrentGameState());
			// Running the wait on another task with a 10 s limit turns a spawner that waits for a
			// free group into a test failure rather than a hang.
			Assert.True(System.Threading.Tasks.Task.Run(() => Do("wait 0.5")).Wait(10000));
		}

		[Fact]
		public void ObstaclesSpinOrbitAndTakeARandomSize()
		{
			Play();
			Calm();
			GameObject meteorGroup = SpawnerBehaviour.instance.spawnedItems[0];
			GameObject satelliteGroup = SpawnerBehaviour.instance.spawnedItems[1];
			// Index 0 holds a meteor group and index 1 a satellite group; SetActiveRecursively
			// wakes their children too.
			meteorGroup.SetActiveRecursively(true);
			satelliteGroup.SetActiveRecursively(true);
			Transform meteor = meteorGroup.transform.GetChild(0), satellite = satelliteGroup.transform.GetChild(1);
			Vector3 start = satellite.localPosition;
			Do("wait 0.5");
			Assert.InRange(meteor.localScale.x, 1, 2);
			Assert.Equal(meteor.localScale.x, meteor.localScale.y);
			Assert.NotEqual(0, meteor.rotation.zAngle);
			Assert.NotEqual(start, satellite.localPosition);
			// The satellite moves but stays 0.5 units from its group's first child, so it orbits
			// that child.
			Assert.Equal(0.5f, Vector3.Distance(satellite.position, satelliteGroup.transform.GetChild(0).position), 3);
		}

		[Fact]
		public void PowerUpsStopAtTheRoundsCap()
		{
			Play();
			SpawnerBehaviour spawner = SpawnerBehaviour.instance;
			// With the cap at one and a 0.1 s spawn interval, 240 frames give many chances to
			// spawn; the set counts each power-up object once however long it stays, so Single
			// proves only one ever appeared.
			spawner.maxPowerUpsPeerRound = 1;
			spawner.minTimeToSpawnPowerUp = spawner.maxTimeToSpawnPowerUp = 0.1f;
			HashSet<GameObject> seen = new HashSet<GameObject>();
			for (int frame = 0; frame < 240; frame++)
			{
				Engine.Step();
				foreach (PowerUpReference p in spawner.spawnedItems.SelectMany(g => g.GetComponentsInChildren<PowerUpReference>()))
					seen.Add(p.gameObject);
			}
			Assert.Single(seen);
		}

		[Fact]
		public void CollisionsKillCountAndPay()
		{
			GameController game = Play();
			Calm();
			Hit("Coin");
			Assert.Equal(1, SecurePlayerPrefs.GetInt("Coins"));
			Assert.Equal(1, SecurePlayerPrefs.GetInt("FixedCoinsJEGUE_PADRAO"));
			Hit("PowerUp");
			Assert.Equal(1, SecurePlayerPrefs.GetInt("UsedPowersJEGUE_PADRAO"));
			Assert.True(Find<SpecialController>().UsingSpecial);
			// The special is reset so that the meteor below can kill; while the special runs, the
			// craft is invulnerable.
			Find<SpecialController>().ResetSpecial();

			GameObject meteor = Hit("Meteor");
			Assert.False(meteor.activeSelf);
			Assert.Equal(1, SecurePlayerPrefs.GetInt("DestroyedMeteorsJEGUE_PADRAO"));
			Do("wait 1.9");
			// Death is delayed: play goes on 1.9 s after the hit, and the game is over by 2.1 s.
			Assert.Equal(GameStates.GAME_PLAY, game.GetCurrentGameState());
			Do("wait 0.2");
			Assert.Equal(GameStates.GAME_OVER, game.GetCurrentGameState());
			Do("wait 1.5");
			int pulses = Engine.output.Count(l => l == "vibrate");
			Do("wait 1");
			// There are more than three pulses within 1.5 s of the hit and none in the next
			// second, so the vibration series has ended.
			Assert.True(pulses > 3 && pulses == Engine.output.Count(l => l == "vibrate"));
		}

		[Theory]
		[InlineData("Satellite", "DestroyedSatellites")]
		[InlineData("Spacial Trash", "DestroyedSpacialTrash")]
		public void SatellitesAndTrashKillAndCountApart(string tag, string counter)
		{
			GameController game = Play();
			Calm();
			Hit(tag);
			Assert.Equal(1, SecurePlayerPrefs.GetInt(counter));
			Assert.Equal(1, SecurePlayerPrefs.GetInt(counter + "JEGUE_PADRAO"));
			Do("wait 2.1");
			Assert.Equal(GameStates.GAME_OVER, game.GetCurrentGameState());
		}

		[Fact]
		public void APowerUpMakesTheCraftInvulnerableAndColouredForItsLifetime()
		{
			GameController game = Play();
			Calm();
			SpecialController special = Find<SpecialController>();
			Hit("PowerUp");
			Assert.True(special.UsingSpecial);
			Assert.Equal(Craft.usingSpecialColor, Craft.playerRenderer.color);
			Hit("Meteor");
			// 2.5 s after the meteor, longer than the 2.1 s a death takes, play still goes on.
			Do("wait 2.5");
			Assert.Equal(GameStates.GAME_PLAY, game.GetCurrentGameState());
			Do("wait 3");
			Assert.False(special.UsingSpecial);
			Assert.Equal(Color.white, Craft.playerRenderer.color);
		}

		[Fact]
		public void MarleyTurnsMeteorsIntoHerbsAndSpeedsTime()
		{
			SecurePlayerPrefs.SetString("CurrentItem", "JEGUE_MARLEY");
			Play();
			Calm();
			GameObject group = SpawnerBehaviour.instance.spawnedItems[0];
			group.SetActiveRecursively(true);
			ItemBehaviour meteor = group.GetComponentInChildren<ItemBehaviour>();
			// The herb is switched off first, so its being on afterwards can only come from the
			// special.
			meteor.herb.SetActive(false);
			Hit("PowerUp");
			Engine.Step();
			Assert.True(Find<SpecialController>().UsingMarleySpecial);
			Assert.True(meteor.herb.activeSelf && !meteor.root.activeSelf);
			Hit("Meteor");
			// A meteor hit during Marley's special runs time at 1.1, and resetting the special
			// brings it back to 1.
			Assert.Equal(1.1f, Time.timeScale, 3);
			Find<SpecialController>().ResetSpecial();
			Assert.Equal(1f, Time.timeScale);
		}

		[Fact]
		public void TheRobotFiresAMissileThatDestroysASatelliteAndCountsIt()
		{
			SecurePlayerPrefs.SetString("CurrentItem", "JEGUE_ROBO");
			Play();
			Calm();
			// A satellite is built by hand four units ahead of the craft to give the missile a
			// target.
			GameObject satellite = new GameObject("Satellite") { tag = "Satellite" };
			satellite.AddComponent<Collider2D>();
			satellite.transform.position = Craft.transform.position + new Vector3(4, 0, 0);
			Hit("PowerUp");
			Assert.False(Craft.playerMesh.activeSelf);
			Do("wait 1.5");
			Assert.True(Saw("sound MISSILELAUNCH") && Saw("sound FIRE"));
			Assert.False(satellite.activeSelf);
			Assert.Equal(1, SecurePlayerPrefs.GetInt("DestroyedSatellites"));
			// Only the satellite counter rises; DestroyedSpacialTrash stays 0.
			Assert.Equal(0, SecurePlayerPrefs.GetInt("DestroyedSpacialTrash"));
			Assert.True(Craft.playerMesh.activeSelf);
		}

		[Fact]
		public void PauseStopsPlayAndPausedTimeIsNotCounted()
		{
			GameController game = Play();
			Calm();
			Do("click Pause", "wait 0.5");
			Assert.Equal(GameStates.GAME_PAUSED, game.GetCurrentGameState());
			Assert.False(game.playerInScene.activeSelf);
			// The distance text is kept so that 30 paused seconds can be shown to add no metres.
			string distance = game.distanceText.text;
			Do("wait 30");
			Assert.Equal(distance, game.distanceText.text);
			Do("button ArcStickStartButton", "wait 0.5");
			Assert.Equal(GameStates.GAME_PLAY, game.GetCurrentGameState());
			Assert.True(game.playerInScene.activeSelf);
			Hit("Meteor");
			Do("wait 2.1");
			// PlayedTime is multiplied by 60 before the check, so the 2 to 4 s range holds only if
			// the 30 paused seconds were left out.
			Assert.InRange(SecurePlayerPrefs.GetFloat("PlayedTime") * 60, 2, 4);
		}

		[Fact]
		public void GameOverShowsAnAdTheDistanceAndSavesTimeAndBonus()
		{
			GameController game = Play();
			Calm();
			Do("wait 2.5");
			Hit("Meteor");
			Do("wait 2.1");
			Assert.True(Saw("ad shown") && Saw("anim GameOverPanel: Scale"));
			// 2.5 s of play before the hit give the 2 M on the lose panel, and Coins is 5 with no
			// coin collected, so all of it comes from the run's bonus.
			Assert.Equal("2 M", TextOf("DistanceLose"));
			Assert.True(SecurePlayerPrefs.GetFloat("PlayedTimeJEGUE_PADRAO") > 0);
			Assert.Equal(5, SecurePlayerPrefs.GetInt("Coins"));
		}

		[Fact]
		public void AWinUnlocksTheNextLevelCountsTheBonusAndFliesOff()
		{
			GameController game = Play();
			Calm();
			game.objectiveDistance = 3;
			Do("wait 3.2");
			Assert.Equal(GameStates.GAME_WON, game.GetCurrentGameState());
			Assert.Equal(2, SecurePlayerPrefs.GetInt("UnlockedLevels"));
			Do("wait 12");
			Assert.Equal("3 M", TextOf("DistanceWin"));
			Assert.Equal("+5", TextOf("CoinsWin"));
			Assert.True(Saw("sound CLEAR_LEVEL") && Saw("ad shown"));
			// One pulse series from the win and one from the single queued call, over the 8 s of speeding up.
			int pulses = Engine.output.Count(l => l == "vibrate");
			Assert.True(pulses > 0 && pulses < 2 * 8 / 0.3f);
			Assert.True(Craft.transform.position.x > 10);
		}

		[Fact]
		public void TheLastLevelUnlocksItsCharacterOnceAndNoFurtherLevel()
		{
			for (int run = 0; run < 2; run++)
			{
				Engine.output.Clear();
				GameController game = Play("Level2");
				Calm();
				game.objectiveDistance = 2;
				Do("wait 3");
				Assert.Equal(run == 0, Saw("sound DONKEY_UNLOCKED"));
				Assert.Equal(run == 0, game.unlockDonkeyAnimator.gameObject.activeSelf);
			}
			Assert.Equal(1, SecurePlayerPrefs.GetInt("UnlockedSASHA"));
			// The character is unlocked on the first run only, and finishing the last level saves
			// no further level, so UnlockedLevels stays 0.
			Assert.Equal(0, SecurePlayerPrefs.GetInt("UnlockedLevels"));
		}

		static void RunTo(GameController game, int meters)
		{
			game.objectiveDistance = 5000;
			// A 5000 m objective keeps the run from being won, and zero rates let the distance
			// text climb to over a thousand metres within the stepping loop.
			game.addMetersRate = game.maxMetersRate = 0;
			while (game.distanceText.text != (meters - 1) + " M") Engine.Step();
			// Stepping stops one metre short of meters, yet the tests below expect the saved run
			// to equal meters after the hit.
			Hit("Meteor");
			Do("wait 2.1");
		}

		[Fact]
		public void GameOverScreenShowsTheRunInKilometresFromAThousandMetres()
		{
			Play();
			Calm();
			RunTo(GameController.instance, 1250);
			// 1250 m is shown as 1.3 Km with one decimal and, as the first run, counts as a new
			// record.
			Assert.Equal("Distancia: 1.3 Km", TextOf("RunDistance"));
			Assert.Equal("Novo Recorde: 1.3 Km", TextOf("Record"));
			Assert.True(Named("Record").GetComponent<UnityEngine.UI.Text>().enabled);

			Play();
			Calm();
			RunTo(GameController.instance, 300);
			Assert.Equal("Distancia: 300 m", TextOf("RunDistance"));
			// 300 m stays in metres, is no record and leaves both saved bests at 1250.
			Assert.False(Named("Record").GetComponent<UnityEngine.UI.Text>().enabled);
			Assert.Equal(1250, SecurePlayerPrefs.GetInt("DistanceJEGUE_PADRAO"));
			Assert.Equal(1250, SecurePlayerPrefs.GetInt("Distance"));
		}

		[Fact]
		public void LevelHelpersFlowTextureAndSpawnOnTap()
		{
			Play();
			Calm();
			Hit("Coin");
			Assert.NotNull(Named("NullCoin(Clone)"));
			Do("wait 1");
			Assert.Null(Named("NullCoin(Clone)"));
			Assert.StartsWith("planet", Named("Planet").GetComponent<MeshRenderer>().material.mainTexture.name);
			Do("tap 1144 72");
			Assert.NotNull(Named("Star(Clone)"));
		}

		[Fact]
		public void CoinsAreDrawnTowardTheCraft()
		{
			Play();
			Transform coin = SpawnerBehaviour.instance.spawnedItems.Single(g => g.activeSelf).GetComponentInChildren<InfluenceBehaviour>().transform;
			float before = Vector3.Distance(coin.position, Craft.transform.position);
			Do("wait 0.5");
			// In 0.5 s the coin must close in by more than 2.25 units (2.5 * 0.9), so it is pulled
			// toward the craft.
			Assert.True(Vector3.Distance(coin.position, Craft.transform.position) < before - 2.5f * 0.9f);
		}
	}
}
