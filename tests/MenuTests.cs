/*
 * Drives the splash, main menu, loading, level-select and options scenes through scripted commands
 * and checks the saved preferences, engine quality level, output lines and active scene that
 * result. Each test seeds SecurePlayerPrefs or reaches the menu first. It then advances simulated
 * time with "wait" commands so that transitions and animations finish before the asserts run.
 * Order matters: splash flags are set after Load but before time advances, and Engine.output is
 * cleared before an action so that only the lines that action produces are counted.
 */
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class MenuTests : GameTest
	{
		/// <summary>
		/// Distance is seeded before boot so the zero read afterwards shows that deleteAllSaves
		/// wiped it. The Coins value shows that freeMoney took effect. The remaining asserts are
		/// the defaults written when nothing is saved: quality code 1, engine level 0, sensitivity
		/// 0.3 and controller 1.
		/// </summary>
		[Fact]
		public void BootAppliesDefaultsHonoursItsFlagsAndOpensTheMenu()
		{
			SecurePlayerPrefs.SetInt("Distance", 500);
			Load("SplashScreen");
			SplashScreen splash = Find<SplashScreen>();
			splash.deleteAllSaves = true;
			splash.freeMoney = true;
			Do("wait 3");
			Assert.Equal(0, SecurePlayerPrefs.GetInt("Distance"));
			Assert.Equal(9999999, SecurePlayerPrefs.GetInt("Coins"));
			Assert.Equal(1, SecurePlayerPrefs.GetInt("Quality"));
			Assert.Equal(0, QualitySettings.GetQualityLevel());
			Assert.Equal(0.3f, SecurePlayerPrefs.GetFloat("Sensibility"));
			Assert.Equal(1, SecurePlayerPrefs.GetInt("Controller"));
			Assert.True(Saw("anim Logo: Show") && Saw("play logo") && Saw("anim Door: Close"));
			Assert.Equal("MainMenu", Engine.activeScene);
		}

		/// <summary>
		/// Each saved quality code maps to an engine level: 1 gives 0, 2 gives 3, and 3 gives 5. A
		/// single Engine.Step is enough for the splash to apply it, and the saved code and the
		/// non-default sensitivity of 0.7 must survive instead of being replaced by defaults.
		/// </summary>
		[Theory]
		[InlineData(1, 0)]
		[InlineData(2, 3)]
		[InlineData(3, 5)]
		public void SavedQualityCodeGivesItsEngineLevel(int code, int level)
		{
			SecurePlayerPrefs.SetInt("Quality", code);
			SecurePlayerPrefs.SetFloat("Sensibility", 0.7f);
			Load("SplashScreen");
			Engine.Step();
			Assert.Equal(level, QualitySettings.GetQualityLevel());
			Assert.Equal(code, SecurePlayerPrefs.GetInt("Quality"));
			Assert.Equal(0.7f, SecurePlayerPrefs.GetFloat("Sensibility"));
		}

		/// <summary>
		/// The first-run controls panel is present on the first menu open. Choosing FirstArrows
		/// removes it and stores controller 2.
		/// </summary>
		[Fact]
		public void MainMenuOpensWithMusicCoinsAndTheFirstRunControlsPanel()
		{
			SecurePlayerPrefs.SetInt("Coins", 42);
			Game.Start();
			Do("wait 3");
			Assert.True(Saw("play music0 (loop)") && Saw("anim Door: Open"));
			Assert.Equal("42", TextOf("Coins"));
			Assert.NotNull(Named("PanelInitalChangeControlls"));
			Do("click FirstArrows", "wait 0.2");
			Assert.Null(Named("PanelInitalChangeControlls"));
			Assert.Equal(2, SecurePlayerPrefs.GetInt("Controller"));

			// Reloading MainMenu after that choice must not bring the panel back, so the choice is
			// remembered across loads.
			Load("MainMenu");
			Do("wait 0.1");
			Assert.Null(Named("PanelInitalChangeControlls"));
		}

		[Fact]
		public void PlayGoesToLevelSelectThroughLoading()
		{
			ToMenu();
			Engine.output.Clear();
			Do("click Play", "wait 3.5");
			// Only lines starting with "scene " are compared, so the sequence must be exactly
			// Loading then LevelSelect, with no other scene between them.
			Assert.Equal(new[] { "scene Loading", "scene LevelSelect" }, Engine.output.Where(l => l.StartsWith("scene ")));
		}

		/// <summary>
		/// LevelSelect is reachable from a controller button as well as from the Play click, and
		/// 3.5 seconds covers any of these transitions.
		/// </summary>
		[Theory]
		[InlineData("click Store", "Store")]
		[InlineData("button ArcStickXButton", "LevelSelect")]
		[InlineData("key A", "History01")]
		public void OtherMenuActionsLoadTheirScenes(string command, string scene)
		{
			ToMenu();
			Do(command, "wait 3.5");
			Assert.Equal(scene, Engine.activeScene);
		}

		/// <summary>
		/// Without a received anonymous id, the ranking click only plays the error sound and the
		/// menu stays open. Setting the flag to 1 lets the same click load Ranking. MainMenu is
		/// reloaded before Exit because Ranking is the active scene at that point.
		/// </summary>
		[Fact]
		public void RankingOpensOnlyWithAnAnonymousIdAndExitQuits()
		{
			ToMenu();
			Do("click ShowRanking", "wait 2");
			Assert.True(Saw("sound ERROR"));
			Assert.Equal("MainMenu", Engine.activeScene);
			SecurePlayerPrefs.SetInt("RainFallReceivedAnonymousID", 1);
			Do("click ShowRanking", "wait 3.5");
			Assert.Equal("Ranking", Engine.activeScene);

			Load("MainMenu");
			Do("wait 0.1", "click Exit", "wait 1");
			Assert.True(Engine.quitRequested);
		}

		/// <summary>
		/// Each of the three panels closes the door once on show and once on hide, which gives the
		/// count of 6. Credits scroll upward while open. A tap anywhere freezes them, so the y read
		/// after the tap must not change over the next second.
		/// </summary>
		[Fact]
		public void PanelsShowAndHideBehindTheDoorsAndCreditsScrollUntilATap()
		{
			ToMenu();
			Engine.output.Clear();
			Do("click ShowCredits", "wait 1.4");
			Assert.NotNull(Named("PanelCredits"));
			Transform scroll = Named("ScrollCredits").transform;
			float y = scroll.position.y;
			Do("wait 1");
			Assert.True(scroll.position.y > y);
			Do("tap 10 10");
			y = scroll.position.y;
			Do("wait 1");
			Assert.Equal(y, scroll.position.y);
			Do("click HideCredits", "wait 1.4");
			Assert.Null(Named("PanelCredits"));

			foreach (string panel in new[] { "Missions", "Options" })
			{
				Do("click Show" + panel, "wait 1.4");
				Assert.NotNull(Named("Panel" + panel));
				Do("click Hide" + panel, "wait 1.4");
				Assert.Null(Named("Panel" + panel));
			}
			Assert.Equal(6, Engine.output.Count(l => l == "anim Door: Close"));
		}

		/// <summary>
		/// Twelve seconds is longer than the scroll needs, so a position inside this narrow range
		/// shows it stops at a fixed top rather than moving on.
		/// </summary>
		[Fact]
		public void CreditsStopAtTheirTop()
		{
			ToMenu();
			Do("click ShowCredits", "wait 12");
			Assert.InRange(Named("ScrollCredits").transform.position.y, 13.5f, 13.6f);
		}

		[Fact]
		public void LoadingLoadsTheChosenScene()
		{
			// Persistent must run before levelToBeLoaded is assigned. Loading fades in and out
			// during the first second and is still active then, and it switches to the chosen
			// level within the next half second.
			Persistent();
			ApplicationController.instance.levelToBeLoaded = "Level2";
			Load("Loading");
			Do("wait 1");
			Assert.True(Saw("anim Fade: In") && Saw("anim Fade: Out"));
			Assert.Equal("Loading", Engine.activeScene);
			Do("wait 0.5");
			Assert.Equal("Level2", Engine.activeScene);
		}

		[Fact]
		public void LevelSelectLoadsALevelThroughLoadingAndGoesBack()
		{
			Persistent();
			Load("LevelSelect");
			// The doors close within 0.9 seconds, and Level2 is active by 2.7 seconds in total.
			Do("click Level2", "wait 0.9");
			Assert.True(Saw("anim Doors: Close"));
			Do("wait 1.8");
			Assert.Equal("Level2", Engine.activeScene);

			Load("LevelSelect");
			Do("click Back", "wait 1.3");
			Assert.Equal("MainMenu", Engine.activeScene);
		}

		[Fact]
		public void OptionsAreSavedShownAndApplied()
		{
			ToMenu();
			// Hard stores quality code 3 and engine level 5, Arrows stores controller 2, and
			// SoundOff stores "Off" and mutes the music.
			Do("click ShowOptions", "wait 1.4", "click Hard", "click Arrows", "click SoundOff", "wait 0.3");
			Assert.Equal(3, SecurePlayerPrefs.GetInt("Quality"));
			Assert.Equal(5, QualitySettings.GetQualityLevel());
			Assert.Equal(2, SecurePlayerPrefs.GetInt("Controller"));
			Assert.Equal("Off", SecurePlayerPrefs.GetString("Sound"));
			Assert.True(SoundController.instance.musicSource.mute);
			Do("slide Sensibility 0.8");
			Assert.Equal(0.8f, SecurePlayerPrefs.GetFloat("Sensibility"));
			// A slide aimed at a missing object returns this message instead of throwing.
			Assert.Equal("no slider Nothing on screen", Program.Command("slide Nothing 1"));

			// After a reset and a fresh start, the saved "Off" means boot emits no sound or music
			// lines. Each saved choice shows the "used" sprite, and LockSensibility stays until
			// Acelerometer is chosen.
			Engine.Reset();
			Game.Start();
			Do("wait 3");
			Assert.DoesNotContain(Engine.output, line => line.StartsWith("sound ") || line.StartsWith("play music"));
			Do("click ShowOptions", "wait 1.4");
			Assert.Equal("used", Named("Hard").GetComponent<Image>().sprite.name);
			Assert.Equal("used", Named("Arrows").GetComponent<Image>().sprite.name);
			Assert.Equal("used", Named("SoundOff").GetComponent<Image>().sprite.name);
			Assert.Equal(0.8f, Named("Sensibility").GetComponent<Slider>().value);
			Assert.NotNull(Named("LockSensibility"));
			Do("click Acelerometer", "click SoundOn", "wait 0.2");
			Assert.Null(Named("LockSensibility"));
			Assert.False(SoundController.instance.musicSource.mute);

			// The slider sets the engine level and plays AJUST immediately. QualityLevel is
			// checked only after SaveQuality is clicked.
			Do("slide QualitySlider 2");
			Assert.Equal(2, QualitySettings.GetQualityLevel());
			Assert.True(Saw("sound AJUST"));
			Do("click SaveQuality");
			Assert.Equal(2, SecurePlayerPrefs.GetInt("QualityLevel"));
		}

		/// <summary>
		/// Two seconds after reaching the menu, the Bonus animator has Show set and the MenuPlayer
		/// animator has Start set.
		/// </summary>
		[Fact]
		public void MenuHelpersShowTheBonusAndStartTheCharacter()
		{
			ToMenu();
			Do("wait 2");
			Assert.True(Named("Bonus").GetComponent<Animator>().GetBool("Show"));
			Assert.True(Named("MenuPlayer").GetComponent<Animator>().GetBool("Start"));
		}
	}
}
