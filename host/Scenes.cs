/*
 * Builds every scene in code. Register maps each scene name to a builder for Engine.RegisterScene,
 * and Start registers them and loads SplashScreen. Each builder creates objects through the
 * helpers, adds the game's components and fills their public fields. It also wires UI buttons to
 * the components' OnClick handlers, which is how the console's click command, finding buttons by
 * object name, reaches game code. Prefabs go through Engine.Prefab, and both levels share one
 * builder with different numbers. Sprites are 1×1 textures and clips are one second long.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Host
{
	/// <summary>A held on-screen button (the engine's pointer down and up events), for the arrows.</summary>
	public class HoldButton : MonoBehaviour
	{
		/// <summary>
		/// Invoked by the console's press and release commands. The level builder hooks them to
		/// MoveUp or MoveDown, with true on down and false on up.
		/// </summary>
		public UnityEvent down = new UnityEvent();
		public UnityEvent up = new UnityEvent();
	}

	/// <summary>
	/// Builds each scene as its scene file would: the game's components on their objects, with
	/// their public fields set. Art and sound are blank placeholders.
	/// </summary>
	public static class Game
	{
		/// <summary>
		/// Each name is a registered scene. In LevelSelect it is also the name of that level's
		/// button and the levelToBeLoaded it passes on.
		/// </summary>
		public static readonly string[] levels = { "Level1", "Level2" };
		/// <summary>
		/// One player prefab is built per name, in this order. Index 0, JEGUE_PADRAO, becomes
		/// startPlayerPrefab, only JEGUE_ROBO gets a missile launcher, and SASHA is the donkey
		/// unlocked by the last level.
		/// </summary>
		public static readonly string[] players = { "JEGUE_PADRAO", "JEGUE_MARLEY", "JEGUE_ROBO", "JEGUE_BOMBA", "JEGUE_DOURADO", "SASHA", "JEGUE_CELESTIAL", "JEGUE_NINJA", "JEGUE_PIRATA", "JEGUE_REI" };

		/// <summary>Registers the scenes and loads SplashScreen, the first one.</summary>
		public static void Start()
		{
			Register();
			Engine.LoadScene("SplashScreen");
		}

		public static void Register()
		{
			// Each builder runs when Engine loads the scene by this name.
			Engine.RegisterScene("SplashScreen", SplashScreenScene);
			Engine.RegisterScene("MainMenu", MainMenuScene);
			Engine.RegisterScene("Loading", LoadingScene);
			Engine.RegisterScene("LevelSelect", LevelSelectScene);
			// Level1 gets objectiveDistance 30 and Level2 gets 40. Only Level2 is flagged last,
			// which also turns on the donkey unlock in LevelScene.
			Engine.RegisterScene("Level1", () => LevelScene(1, 30, false));
			Engine.RegisterScene("Level2", () => LevelScene(2, 40, true));
			// These scenes can be loaded, but their builders add nothing, not even a camera.
			foreach (string empty in new[] { "Store", "Ranking", "History01" })
				Engine.RegisterScene(empty, () => { });
		}

		#region helpers
		static GameObject Obj(string name, Transform parent = null, bool active = true)
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.SetParent(parent);
			// With active false the object starts hidden along with anything later parented under
			// it; panels and result contents use this to wait until shown.
			go.SetActive(active);
			return go;
		}

		static GameObject At(string name, Transform parent, float x, float y, string tag = null)
		{
			GameObject go = Obj(name, parent);
			// localPosition is relative to the parent. With a null parent it is the world
			// position, as for Spawner, Planet and Asteroid.
			go.transform.localPosition = new Vector3(x, y, 0);
			if (tag != null) go.tag = tag;
			return go;
		}

		static Animator Anim(string name, Transform parent = null, bool active = true) { return Obj(name, parent, active).AddComponent<Animator>(); }

		static Text Label(string name, Transform parent, string text = "")
		{
			Text t = Obj(name, parent).AddComponent<Text>();
			t.text = text;
			return t;
		}

		static Button Btn(string name, Transform parent, UnityAction onClick)
		{
			GameObject go = Obj(name, parent);
			// Every button also gets an Animator and an Image, because builders fetch those with
			// GetComponent to fill the animator and image fields of the game's components.
			go.AddComponent<Animator>();
			go.AddComponent<Image>();
			Button b = go.AddComponent<Button>();
			b.onClick.AddListener(onClick);
			return b;
		}

		static Sprite Art(string name)
		{
			// A 1×1 texture with a centred pivot; the name set next is what Show prints for an
			// image.
			Sprite s = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
			s.name = name;
			return s;
		}

		/// <summary>
		/// 44100 samples of one channel at 44100 Hz make a one-second, non-streamed clip carrying
		/// the given name.
		/// </summary>
		static AudioClip Clip(string name) { return AudioClip.Create(name, 44100, 1, 44100, false); }

		static Collider2D Collider(GameObject go, float radius)
		{
			Collider2D c = go.AddComponent<Collider2D>();
			c.radius = radius;
			return c;
		}

		static Camera MainCamera()
		{
			GameObject cam = Obj("Main Camera");
			// MainCamera is the tag Unity's Camera.main looks for. z -10 puts the camera behind
			// the z 0 plane that At places objects on.
			cam.tag = "MainCamera";
			cam.transform.position = new Vector3(0, 0, -10);
			return cam.AddComponent<Camera>();
		}
		#endregion

		static void SplashScreenScene()
		{
			// Only this first scene creates the ApplicationController, SoundController, RainFall
			// and MissionController objects; no other builder makes them.
			MainCamera();
			SplashScreen splash = Obj("SplashScreen").AddComponent<SplashScreen>();
			splash.door = Anim("Door");
			splash.animLogo = Anim("Logo");
			splash.sourceLogo = splash.animLogo.gameObject.AddComponent<AudioSource>();
			splash.sourceLogo.clip = Clip("logo");
			splash.timeToLoadLevel = 1;
			splash.timeToWaitDoorClose = 1;
			splash.levelToLoad = "MainMenu";

			Obj("ApplicationController").AddComponent<ApplicationController>();

			SoundController sound = Obj("SoundController").AddComponent<SoundController>();
			// One clip per GameSounds member, named after it and in the enum's declared order, so
			// each array slot matches a member's position.
			sound.sounds = Enum.GetNames(typeof(GameSounds)).Select(Clip).ToArray();
			// Thirteen music clips, music0 to music12.
			sound.musics = Enumerable.Range(0, 13).Select(i => Clip("music" + i)).ToArray();
			sound.engineClip = Clip("engine");
			// Three separate child sources, one each for sounds, music and the engine clip.
			sound.soundSource = Obj("Sounds", sound.transform).AddComponent<AudioSource>();
			sound.musicSource = Obj("Music", sound.transform).AddComponent<AudioSource>();
			sound.engineSource = Obj("Engine", sound.transform).AddComponent<AudioSource>();

			RainFall rainFall = Obj("RainFall").AddComponent<RainFall>();
			rainFall.serverUrl = Environment.GetEnvironmentVariable("RAINFALL_URL") ?? "http://127.0.0.1:5080";

			MissionController missions = Obj("MissionController").AddComponent<MissionController>();
			Obj("Canvas", missions.transform);
			// SpawnPoint is a child of the controller, 3 units above it.
			missions.spawnPoint = At("SpawnPoint", missions.transform, 0, 3).transform;
			GameObject panel = Engine.Prefab(Obj("MissionPanel"));
			MissionPanelBehaviour notice = panel.AddComponent<MissionPanelBehaviour>();
			notice.title = Label("Title", panel.transform);
			notice.timeToDesable = 3;
			missions.panelPrefab = panel;
		}

		static void MainMenuScene()
		{
			MainCamera();
			MainMenuController menu = Obj("MainMenuController").AddComponent<MainMenuController>();
			Transform ui = Obj("Canvas").transform;
			menu.door = Anim("Door", ui);
			menu.delayToWaitDoors = 1;
			menu.creditsSpeed = 2;
			menu.coinsMissionText = Label("Coins", ui);
			// Each main-menu button is named after the action string it sends to menu.OnClick, so
			// "click ShowCredits" sends ShowCredits. The factory returns the button's Animator,
			// which is what the menu fields hold.
			Func<string, Animator> button = action => Btn(action, ui, () => menu.OnClick(action)).GetComponent<Animator>();
			menu.buttonPlayAnimator = button("Play");
			menu.buttonStoreAnimator = button("Store");
			menu.buttonRankingAnimator = button("ShowRanking");
			menu.buttonCredits = button("ShowCredits");
			menu.buttonMissions = button("ShowMissions");
			menu.buttonOptions = button("ShowOptions");
			menu.buttonExitAnimator = button("Exit");

			// The credits, missions and options panels start inactive. Each holds a Hide button
			// sending the matching Hide action.
			menu.PanelCredits = Obj("PanelCredits", ui, false);
			menu.scrollCredits = Obj("ScrollCredits", menu.PanelCredits.transform).transform;
			Label("Credits", menu.scrollCredits, "Creditos");
			menu.buttonHideCredits = Btn("HideCredits", menu.PanelCredits.transform, () => menu.OnClick("HideCredits")).GetComponent<Animator>();

			menu.PanelMissions = Obj("PanelMissions", ui, false);
			menu.scrollMission = Obj("ScrollMissions", menu.PanelMissions.transform).transform;
			menu.buttonHideMissions = Btn("HideMissions", menu.PanelMissions.transform, () => menu.OnClick("HideMissions")).GetComponent<Animator>();

			menu.PanelOptions = Obj("PanelOptions", ui, false);
			menu.scrollOptions = Obj("ScrollOptions", menu.PanelOptions.transform).transform;
			menu.buttonHideOptions = Btn("HideOptions", menu.PanelOptions.transform, () => menu.OnClick("HideOptions")).GetComponent<Animator>();
			OptionsPanel(menu.scrollOptions);

			// The First prefix keeps this picker's buttons (FirstImersive, FirstArrows,
			// FirstAcelerometer) apart from the options picker's, since click finds buttons by
			// object name and takes the first match.
			menu.PanelInitalChangeControlls = Obj("PanelInitalChangeControlls", ui, false);
			ButtonInputBehaviour first = ControlsPicker(menu.PanelInitalChangeControlls.transform, "First");
			first.isStartChangeControlls = true;
			first.panelChangeInitialControlls = menu.PanelInitalChangeControlls;

			// Must run after Play, Store and ShowRanking exist, because AccountPanel looks them up
			// by name with First, which throws when one is missing.
			AccountPanel(ui);
			Obj("Debug", ui).AddComponent<RainFallDebugMobile>().txt = Label("DebugText", ui);

			GameObject character = Obj("MenuPlayer");
			character.AddComponent<Animator>();
			character.AddComponent<AudioSource>();
			character.AddComponent<PlayerMenuBehaviour>().delayToStartAnim = 1;

			HideAndShowAfterTimeBehaviour later = Obj("ShowBonusLater", ui).AddComponent<HideAndShowAfterTimeBehaviour>();
			// The Bonus button is created, then hidden, and handed over as objectToHide. Its click
			// only logs.
			later.objectToHide = Btn("Bonus", ui, () => Debug.Log("Bonus")).gameObject;
			later.objectToHide.SetActive(false);
			later.canShow = true;
			later.timeToMakeSomething = 2;
			later.startScaling = true;
			later.showParameterName = "Show";
		}

		static void OptionsPanel(Transform panel)
		{
			// The graphics and sound pickers share these two sprites; ControlsPicker makes its own
			// pair.
			Sprite used = Art("used"), normal = Art("normal");
			ButtonGraphicBehaviour graphics = Obj("Graphics", panel).AddComponent<ButtonGraphicBehaviour>();
			graphics.used = used;
			graphics.normal = normal;
			graphics.alertChangingGraphics = Obj("AlertChangingGraphics", panel, false);
			// The graphics choices are sent as lowercase fast, medium and hard, while their
			// buttons are named Fast, Medium and Hard.
			Button fast = Btn("Fast", panel, () => graphics.OnClick("fast"));
			Button medium = Btn("Medium", panel, () => graphics.OnClick("medium"));
			Button hard = Btn("Hard", panel, () => graphics.OnClick("hard"));
			graphics.graphicImage1 = fast.GetComponent<Image>();
			graphics.graphicImage2 = medium.GetComponent<Image>();
			graphics.graphicImage3 = hard.GetComponent<Image>();
			graphics.buttonAnimation1 = fast.GetComponent<Animator>();
			graphics.buttonAnimation2 = medium.GetComponent<Animator>();
			graphics.buttonAnimation3 = hard.GetComponent<Animator>();

			// An empty prefix gives the plain names Controls, Imersive, Arrows and Acelerometer.
			ButtonInputBehaviour controls = ControlsPicker(panel, string.Empty);
			controls.lockSensibility = Obj("LockSensibility", panel);
			controls.sensibility = Obj("Sensibility", panel).AddComponent<Slider>();
			// The new value is dropped: onChangeValue is called without it on every change,
			// including one made by the slide command.
			controls.sensibility.onValueChanged.AddListener(v => controls.onChangeValue());

			ButtonSoundBehaviour sound = Obj("Sound", panel).AddComponent<ButtonSoundBehaviour>();
			sound.used = used;
			sound.normal = normal;
			Button on = Btn("SoundOn", panel, () => sound.OnClick("on"));
			Button off = Btn("SoundOff", panel, () => sound.OnClick("off"));
			sound.buttonImage1 = on.GetComponent<Image>();
			sound.buttonImage2 = off.GetComponent<Image>();
			sound.buttonAnimator1 = on.GetComponent<Animator>();
			sound.buttonAnimator2 = off.GetComponent<Animator>();

			SliderQualitySettingsBehaviour quality = Obj("Quality", panel).AddComponent<SliderQualitySettingsBehaviour>();
			quality.qualityKey = "QualityLevel";
			quality.mySlider = Obj("QualitySlider", panel).AddComponent<Slider>();
			// The quality slider tops out at 5, and every change calls AjustQualityLevel; the
			// SaveQuality button calls SaveQualityLevel.
			quality.mySlider.maxValue = 5;
			quality.mySlider.onValueChanged.AddListener(v => quality.AjustQualityLevel());
			Btn("SaveQuality", panel, quality.SaveQualityLevel);
		}

		static ButtonInputBehaviour ControlsPicker(Transform panel, string prefix)
		{
			ButtonInputBehaviour controls = Obj(prefix + "Controls", panel).AddComponent<ButtonInputBehaviour>();
			controls.used = Art("used");
			controls.normal = Art("normal");
			Button imersive = Btn(prefix + "Imersive", panel, () => controls.OnClick("imersive"));
			Button arrows = Btn(prefix + "Arrows", panel, () => controls.OnClick("arrows"));
			Button tilt = Btn(prefix + "Acelerometer", panel, () => controls.OnClick("acelerometer"));
			controls.controller1 = imersive.GetComponent<Image>();
			controls.controller2 = arrows.GetComponent<Image>();
			controls.controller3 = tilt.GetComponent<Image>();
			controls.buttonAnimation1 = imersive.GetComponent<Animator>();
			controls.buttonAnimation2 = arrows.GetComponent<Animator>();
			controls.buttonAnimation3 = tilt.GetComponent<Animator>();
			return controls;
		}

		static void AccountPanel(Transform ui)
		{
			Transform panel = Obj("AccountPanel", ui).transform;
			RainFallFeedback feedback = panel.gameObject.AddComponent<RainFallFeedback>();
			feedback.userName = Label("UserName", panel);
			feedback.picture = Obj("Picture", panel).AddComponent<Image>();
			feedback.alert = Obj("NoConnectionAlert", panel, false);
			feedback.loading = Obj("LoadingAccount", panel, false);
			// The login button calls ToggleLogin, and its Image and Animator also go to the
			// account component.
			Button login = Btn("Login", panel, feedback.ToggleLogin);
			feedback.buttonLogin = login.GetComponent<Image>();
			feedback.buttonAnim = login.GetComponent<Animator>();
			feedback.loginSprite = Art("login");
			feedback.logoutSprite = Art("logout");
			// Searches every Button under the canvas by object name; First throws
			// InvalidOperationException when none matches.
			Func<string, Button> find = n => ui.GetComponentsInChildren<Button>().First(b => b.name == n);
			feedback.gameButtons = new[] { find("Play"), find("Store") };
			// The login button is both the toggle and one of the internet buttons.
			feedback.internetButtons = new[] { find("ShowRanking"), login };
		}

		static void LoadingScene()
		{
			// The Loading scene has no camera and no canvas, only the fade animator.
			LoadingBehaviour loading = Obj("Loading").AddComponent<LoadingBehaviour>();
			loading.fade = Anim("Fade");
			loading.timeToWaitFade = 0.5f;
		}

		static void LevelSelectScene()
		{
			MainCamera();
			Transform ui = Obj("Canvas").transform;
			SelectLevelController select = Obj("SelectLevelController").AddComponent<SelectLevelController>();
			select.doors = Anim("Doors", ui);
			select.timeToWaitDoors = 1;
			select.buttonReturnAnimator = Btn("Back", ui, select.OnClick).GetComponent<Animator>();
			// Each level gets a holder such as Level1Button carrying ButtonCallLevelBehaviour,
			// plus a child button named Level1 whose click calls it. The click goes to the Loading
			// scene with the level name as levelToBeLoaded, and all holders share one Doors
			// animator.
			foreach (string level in levels)
			{
				ButtonCallLevelBehaviour call = Obj(level + "Button", ui).AddComponent<ButtonCallLevelBehaviour>();
				Btn(level, call.transform, call.OnClick);
				call.levelToLoad = "Loading";
				call.levelToBeLoaded = level;
				call.doors = select.doors;
				call.timeToWaitDoorsClose = 1;
			}
		}

		static void LevelScene(int number, float objective, bool last)
		{
			MainCamera();
			Transform ui = Obj("Canvas").transform;
			Obj("FollowPlayer").AddComponent<FollowPlayerBehaviour>();
			Obj("SpecialController").AddComponent<SpecialController>();
			Obj("VibrationController").AddComponent<VibrationController>();

			GameController game = Obj("GameController").AddComponent<GameController>();
			game.levelNumber = number;
			game.objectiveDistance = objective;
			game.lastLevel = last;
			// Only the exact value 1 turns joystick movement on; any other value, or none, leaves
			// it off.
			game.moveWithJoystick = Environment.GetEnvironmentVariable("ARCADE_STICK") == "1";
			// Unlocking follows last, so only Level2 unlocks SASHA.
			game.unlockDonkeyOnComplete = last;
			game.donkeyNameToUnlock = "SASHA";
			game.unlockDonkeyAnimator = Anim("UnlockDonkey", ui, false);
			game.timeToWaitUnlockEffect = 3;
			game.gameSpeed = -5;
			game.maxDifficultyToAdd = -10;
			game.amountDifficultToAdd = 0.5f;
			game.timeToAddDifficult = 5;
			game.feedbackWonDelay = 0.05f;
			game.feedbackWonRate = 10;
			game.meterName = "M";
			game.kilometerName = "Km";
			game.doors = Anim("Doors", ui);
			game.farStars = Obj("FarStars").AddComponent<ParticleSystem>();
			game.nearStars = Obj("NearStars").AddComponent<ParticleSystem>();
			game.newFarStartsSpeed = 10;
			game.newNearStartsSpeed = 20;

			game.tipPanelAnimator = Anim("TipPanel", ui);
			game.tipText = Label("Tip", game.tipPanelAnimator.transform);

			GameObject hud = Obj("HUD", ui);
			game.distanceText = Label("Distance", hud.transform);
			game.distanceBar = Obj("DistanceBar", hud.transform).AddComponent<Image>();
			game.distanceBar.fillAmount = 0;
			game.coinsText = Label("CoinsCount", hud.transform);
			// CoinCounter, at (-8, 4.5) under the HUD, is the target given to NullCoin's
			// FlowTarget.
			Transform coinCounter = At("CoinCounter", hud.transform, -8, 4.5f).transform;
			// Pause sends ShowOptions and the Resume button in the pause panel sends HideOptions,
			// the same action strings the main menu uses.
			Button pause = Btn("Pause", ui, () => game.OnClick("ShowOptions"));
			game.buttonOptions = pause.GetComponent<Animator>();
			game.controlsPanel = Obj("ArrowsPanel", ui, false);
			foreach (string arrow in new[] { "Up", "Down" })
			{
				HoldButton hold = Obj(arrow, game.controlsPanel.transform).AddComponent<HoldButton>();
				// up is fixed per arrow. The Up button's press and release reach MoveUp(true) and
				// MoveUp(false), and Down's reach MoveDown.
				bool up = arrow == "Up";
				hold.down.AddListener(() => { if (up) game.MoveUp(true); else game.MoveDown(true); });
				hold.up.AddListener(() => { if (up) game.MoveUp(false); else game.MoveDown(false); });
			}
			game.panelsToHide = new[] { pause.gameObject, hud, game.controlsPanel };
			// The pause button, HUD and arrows start hidden, and panelsToHide hands the same three
			// objects to GameController.
			foreach (GameObject p in game.panelsToHide) p.SetActive(false);

			game.gamePausePanel = Anim("PausePanel", ui);
			Btn("Resume", game.gamePausePanel.transform, () => game.OnClick("HideOptions"));

			game.gameOverPanel = Anim("GameOverPanel", ui);
			GameObject lost = Obj("GameOverContent", game.gameOverPanel.transform, false);
			// The lost content starts inactive and is registered under the Scale trigger of the
			// panel's animator; the won panel below follows the same pattern.
			game.gameOverPanel.showOnTrigger["Scale"] = lost;
			game.distanceTextLose = Label("DistanceLose", lost.transform);
			game.newScoreGameOver = Obj("NewScoreGameOver", lost.transform, false);
			// GameOverController lives inside the lost content, so its record and run texts are
			// hidden along with it.
			GameOverController result = Obj("Result", lost.transform).AddComponent<GameOverController>();
			result.maxDistanceText = Label("Record", result.transform);
			result.bestDistanceText = Label("RunDistance", result.transform);
			result.distanceName = "Distancia";

			game.gameWonPanel = Anim("WonPanel", ui);
			GameObject won = Obj("WonContent", game.gameWonPanel.transform, false);
			game.gameWonPanel.showOnTrigger["Scale"] = won;
			game.distanceTextWin = Label("DistanceWin", won.transform);
			game.coinsTextWin = Label("CoinsWin", won.transform);
			game.newScoreGameWon = Obj("NewScoreGameWon", won.transform, false);

			// The menu button returns to MainMenu through the Loading scene, using the level's own
			// doors.
			ButtonCallLevelBehaviour menu = Obj("MenuButton", ui).AddComponent<ButtonCallLevelBehaviour>();
			Btn("Menu", menu.transform, menu.OnClick);
			menu.levelToLoad = "Loading";
			menu.levelToBeLoaded = "MainMenu";
			menu.doors = game.doors;
			menu.timeToWaitDoorsClose = 1;

			// One hit effect and one power-up effect prefab, shared by every player and by the
			// robot's missile.
			GameObject hitEffect = Engine.Prefab(Obj("HitEffect"));
			hitEffect.AddComponent<ParticleSystem>();
			GameObject powerUpEffect = Engine.Prefab(Obj("PowerUpEffect"));
			powerUpEffect.AddComponent<ParticleSystem>();
			GameObject nullCoin = Engine.Prefab(Obj("NullCoin"));
			FlowTarget flow = nullCoin.AddComponent<FlowTarget>();
			flow.target = coinCounter;
			flow.speed = 0.5f;
			// players keeps the order of Game.players, so index 0 is JEGUE_PADRAO.
			game.players = players.Select(name => Player(name, hitEffect, powerUpEffect, nullCoin)).ToArray();
			game.startPlayerPrefab = game.players[0].gameObject;

			// The spawner is placed 10 units right of the origin, and its ten groups come from
			// Group.
			SpawnerBehaviour spawner = At("Spawner", null, 10, 0).AddComponent<SpawnerBehaviour>();
			spawner.spawnRate = 10;
			spawner.maxCoins = 2;
			spawner.maxPowerUpsPeerRound = 2;
			spawner.minTimeToSpawnPowerUp = 2;
			spawner.maxTimeToSpawnPowerUp = 4;
			spawner.spawnedItems = Enumerable.Range(0, 10).Select(i => Group(i)).ToArray();

			GameObject planet = At("Planet", null, 6, 3);
			planet.AddComponent<MeshRenderer>();
			// Three 1×1 textures, planet0 to planet2, for RandomSlotTextureBehaviour.
			planet.AddComponent<RandomSlotTextureBehaviour>().textures = Enumerable.Range(0, 3).Select(i => new Texture2D(1, 1) { name = "planet" + i }).ToArray();

			GameObject starPrefab = Engine.Prefab(Obj("Star"));
			ItemBehaviour starSpawner = At("StarSpawner", null, 7, -4).AddComponent<ItemBehaviour>();
			starSpawner.itemToSpawn = starPrefab;
			// Asteroid sits at the same spot as StarSpawner. Its ButtonMessageBehaviour names
			// SpawnItem as the method and StarSpawner's object as the target.
			GameObject asteroid = At("Asteroid", null, 7, -4);
			Collider(asteroid, 0.8f);
			ButtonMessageBehaviour message = asteroid.AddComponent<ButtonMessageBehaviour>();
			message.MethodName = "SpawnItem";
			message.targetObject = starSpawner.gameObject;
		}

		static PlayerBehaviour Player(string name, GameObject hitEffect, GameObject powerUpEffect, GameObject nullCoin)
		{
			// Builds one player prefab: the root carries PlayerBehaviour, and children hold the
			// graphic, the particle effects and the hit box.
			GameObject root = Engine.Prefab(Obj(name));
			PlayerBehaviour player = root.AddComponent<PlayerBehaviour>();
			player.playerName = name;
			player.limitSpace = 0.5f;
			player.usingSpecialColor = new Color(1, 0.8f, 0);
			player.specialLifeTime = 5;
			player.vibrateOnCollision = true;
			player.hitEffect = hitEffect;
			player.powerUpEffect = powerUpEffect;
			player.nullCoin = nullCoin;
			GameObject graphic = Obj("Graphic", root.transform);
			player.playerMesh = graphic;
			player.playerTransform = graphic.transform;
			player.playerRenderer = graphic.AddComponent<SpriteRenderer>();
			player.engineParticle = Obj("EngineParticle", root.transform).AddComponent<ParticleSystem>();
			player.ellipsoidEngine = player.engineParticle.gameObject.AddComponent<EllipsoidParticleEmitter>();
			player.starsPickUpEffect = Obj("StarsPickUp", root.transform).AddComponent<ParticleSystem>();
			player.herbsPickUpEffect = Obj("HerbsPickUp", root.transform).AddComponent<ParticleSystem>();
			GameObject hitBox = Obj("Collider", root.transform);
			Collider(hitBox, 0.5f);
			// Collisions happen on the child hit box, so CollisionMessageBaheviour names
			// PlayerCollision on the root as their destination.
			CollisionMessageBaheviour forward = hitBox.AddComponent<CollisionMessageBaheviour>();
			forward.methodName = "PlayerCollision";
			forward.target = root;
			// Only JEGUE_ROBO gets a launcher, a hidden arm animator, a launch point one unit
			// ahead and its own missile prefab.
			if (name == "JEGUE_ROBO")
			{
				MissileLauncherBehaviour launcher = Obj("Launcher", root.transform).AddComponent<MissileLauncherBehaviour>();
				launcher.graphicPlayer = graphic;
				launcher.launcherAnimator = Anim("LauncherArm", launcher.transform, false);
				launcher.launchPoint = At("LaunchPoint", launcher.transform, 1, 0).transform;
				GameObject missile = Engine.Prefab(Obj("Missile"));
				Collider(missile, 0.3f);
				ItemBehaviour item = missile.AddComponent<ItemBehaviour>();
				item.missileSpecial = true;
				item.missileSpeed = 8;
				item.hitEffect = hitEffect;
				missile.AddComponent<DesactiveAfterTime>().timeToDesactive = 5;
				launcher.missilePrefab = missile;
			}
			return player;
		}

		/// <summary>A pooled group: one obstacle on an outer lane, coins and a power-up near the middle.</summary>
		static GameObject Group(int index)
		{
			// Each group starts inactive and carries MoveBehaviour and a DesactiveAfterTime of 6.
			GameObject group = Obj("Group" + index, null, false);
			group.AddComponent<MoveBehaviour>();
			group.AddComponent<DesactiveAfterTime>().timeToDesactive = 6;
			// The sign follows index parity and the distance is 2.5 plus index mod 3. Meteors
			// therefore sit at ±2.5, satellites at ±3.5 and trash at ±4.5. For example, index 5
			// gives -1 * (2.5 + 2) = -4.5, trash. Across indices 0 to 9, each kind appears on both
			// sides.
			float lane = (index % 2 == 0 ? 1 : -1) * (2.5f + index % 3);
			switch (index % 3)
			{
				case 0:
					GameObject meteor = At("Meteor", group.transform, 0, lane, "Meteor");
					Collider(meteor, 0.5f);
					ItemBehaviour rock = meteor.AddComponent<ItemBehaviour>();
					rock.useRandomSize = true;
					rock.newSize = 2;
					rock.transformInHerbs = true;
					rock.root = Obj("Rock", meteor.transform);
					rock.herb = Obj("Herb", meteor.transform, false);
					meteor.AddComponent<RotateBehaviour>().speed = 90;
					break;
				case 1:
					GameObject center = At("OrbitCenter", group.transform, 0, lane);
					// The satellite starts 0.5 ahead of its orbit centre on the same lane and
					// orbits it at speed 3 with rotate on.
					GameObject satellite = At("Satellite", group.transform, 0.5f, lane, "Satellite");
					Collider(satellite, 0.5f);
					OrbitBehaviour orbit = satellite.AddComponent<OrbitBehaviour>();
					orbit.target = center.transform;
					orbit.rotate = true;
					orbit.speed = 3;
					break;
				default:
					Collider(At("Trash", group.transform, 0, lane, "Spacial Trash"), 0.4f);
					break;
			}
			// Three coins lie on y 0 at x 0, 1.2 and 2.4, and the power-up at (1.5, 1.2). The
			// nearest obstacle lane is ±2.5, which is 1.3 beyond the power-up.
			for (int c = 0; c < 3; c++)
			{
				GameObject coin = At("Coin" + c, group.transform, c * 1.2f, 0, "Coin");
				Collider(coin, 0.3f);
				coin.AddComponent<InfluenceBehaviour>().impulseSpeed = 0.2f;
			}
			GameObject powerUp = At("PowerUp", group.transform, 1.5f, 1.2f, "PowerUp");
			Collider(powerUp, 0.3f);
			powerUp.AddComponent<PowerUpReference>();
			return group;
		}
	}
}
