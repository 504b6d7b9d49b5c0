/*
 * Builds the game's three scenes in code by creating game objects and attaching components, and
 * registers each builder with Engine under its scene name. The Menu and Game builders run Common
 * first and Extras last, with BuildMenu or Game in between. BuildMenu fills static fields as it
 * goes: Game reads the speed label, level table and semaphore after calling it, and Extras reads
 * hiddenOnHosts, so Extras must follow BuildMenu within the same build. The object helpers at the
 * end parent, place, label and size every control.
 */
using System.Collections.Generic;
using UnityEngine;
using UnitySampleAssets.Cameras;
using UnitySampleAssets.Vehicles.Car;

/// <summary>
/// The game's scenes, built in code as the Unity editor would have saved them: "Splash" (0),
/// "Menu" (1) and "Game" (2). Creation order is the order of Awake and Start.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Short aliases for the alignments, so that each Btn, Txt and Ctl call below fits on one line.
	/// </summary>
	const MenuAlignment TL = MenuAlignment.TopLeft, TC = MenuAlignment.TopCenter, TR = MenuAlignment.TopRight;
	const MenuAlignment MC = MenuAlignment.MiddleCenter, BL = MenuAlignment.BottomLeft, BC = MenuAlignment.BottomCenter;
	const MenuAlignment BR = MenuAlignment.BottomRight;

	// Filled while a menu is built, for the game objects that point into it.
	static List<MenuScreen> gameOnly;
	/// <summary>
	/// Controls that LinkManager hides on the listed hosts. BuildMenu replaces this with a new list
	/// on each build, so it holds only the current scene's logo and More Games buttons.
	/// </summary>
	static List<MenuControl> hiddenOnHosts;
	/// <summary>
	/// speedLabel, semaphore and levelTable are set by BuildMenu. Only Game reads them, after its
	/// own BuildMenu call, so in the Menu scene they are set but not read here.
	/// </summary>
	static MenuText speedLabel;
	static RacingSemaphore semaphore;
	static Transform levelTable;

	/// <summary>
	/// The lambdas capture both flags, so every later load of Menu or Game is rebuilt with the
	/// settings the program started with.
	/// </summary>
	public static void Register(bool idnet = true, bool idnetSample = false)
	{
		// Splash gets no Common objects: only the logo, the loader and a LinkManager.
		Engine.AddScene("Splash", Splash);
		Engine.AddScene("Menu", () =>
		{
			// Order matters: Extras passes hiddenOnHosts to Links, and that list is filled only by
			// BuildMenu.
			Common(idnet);
			BuildMenu();
			Extras(idnetSample);
		});
		Engine.AddScene("Game", () =>
		{
			Common(idnet);
			// Game builds the world first and then calls BuildMenu itself, so no separate
			// BuildMenu call is made here.
			Game();
			Extras(idnetSample);
		});
	}

	static void Splash()
	{
		Obj("SplashLogo").AddComponent<SplashLogo>().Logo = Tex("Logo");
		SplashLoading loading = Obj("SplashLoading").AddComponent<SplashLoading>();
		loading.Delay = 2;
		loading.SceneToLoad = "Menu";
		loading.Rect = new Rect(490, 600, 300, 50);
		loading.Style = new GUIStyle();
		// No menu exists in Splash, so an empty list is passed. hiddenOnHosts is still null before
		// the first BuildMenu, and ToArray in Links would fail on it.
		Links(new List<MenuControl>());
	}

	// The objects every menu and game scene holds.
	static void Common(bool idnet)
	{
		GameObject sound = Obj("SoundManager");
		// With playOnAwake off, the shared source stays silent until SoundManager plays one of the
		// clips below through it.
		sound.AddComponent<AudioSource>().playOnAwake = false;
		SoundManager sm = sound.AddComponent<SoundManager>();
		sm.ButtonClick = Clip("ButtonClick");
		sm.DoorOpen = Clip("DoorOpen");
		sm.DoorClose = Clip("DoorClose");
		sm.StartEngine = Clip("StartEngine");
		sm.Upgrade = Clip("Upgrade");
		sm.Woosh = Clip("Woosh");
		sm.Coin = Clip("Coin");
		sm.GameWin = Clip("GameWin");
		sm.GameFail = Clip("GameFail");
		sm.GameCompleted = Clip("GameCompleted");
		sm.GamePickup = Clip("GamePickup");
		sm.SemaphoreStart = Clip("SemaphoreStart");
		sm.SemaphoreLight = Clip("SemaphoreLight");
		sm.SemaphoreGo = Clip("SemaphoreGo");

		GameObject music = Obj("MusicManager");
		AudioSource tune = music.AddComponent<AudioSource>();
		// A 60-second clip is 44100 × 60 = 2,646,000 samples, and it is set to loop.
		tune.clip = Clip("Music", 60);
		tune.loop = true;
		music.AddComponent<MusicManager>();

		AdManager ads = Obj("AdManager").AddComponent<AdManager>();
		ads.InterstitialOnStartup = true;
		ads.InterstitialOnWin = true;
		Obj("MoreGamersListener").AddComponent<MoreGamersListener>().BannerURL = "https://moregamers.example.com/promo";
		Obj("AnalyticsManager").AddComponent<AnalyticsManager>();

		IdNetManager id = Obj("IDNET").AddComponent<IdNetManager>();
		// The --no-idnet flag ends up here. The IDNET object is created either way, and only
		// Enabled differs.
		id.Enabled = idnet;
		id.NickName = "Player";
		// Three fixed other players, with scores of 25000, 18000 and 9000.
		id.OtherPlayers = new List<IdNetUser> { User("Ace", 25000), User("Bolt", 18000), User("Cruiser", 9000) };

		Obj("GameFacebookManager").AddComponent<GameFacebookManager>();
		Obj("GameTwitterManager").AddComponent<GameTwitterManager>();
	}

	static void Extras(bool idnetSample)
	{
		// Created after the menu, so the Game scene loader is placed on top of both the menu and
		// the game objects.
		MenuLoading loading = Obj("MenuLoading").AddComponent<MenuLoading>();
		loading.SceneToLoad = "Game";
		loading.Rect = new Rect(490, 335, 300, 50);
		loading.Style = new GUIStyle();
		// Runs after BuildMenu, so this scene's logo and More Games buttons are the controls to
		// hide.
		Links(hiddenOnHosts);
		if (idnetSample)
		{
			// Added only when --idnet-sample was given.
			Obj("IDNETSample").AddComponent<IDNETSample>();
		}
	}

	static void Links(List<MenuControl> hidden)
	{
		LinkManager links = Obj("LinkManager").AddComponent<LinkManager>();
		links.MoreGamesURL = "https://games.example.com/more?ref=[DOMAIN]";
		links.LogoURL = "https://studio.example.com/?ref=[DOMAIN]";
		links.LoadingScreenURL = "https://studio.example.com/splash?ref=[DOMAIN]";
		links.FaceBookURL = "https://facebook.example.com/parkinggame";
		links.TwitterURL = "https://twitter.example.com/parkinggame";
		// SiteLockURL and HideSiteHost are plain host names. HideSiteElement is copied to an array
		// here, so controls added to the list later are not included.
		links.SiteLockURL = new[] { "localhost", "example.com" };
		links.HideSiteHost = new[] { "hidden.example.org" };
		links.HideSiteElement = hidden.ToArray();
	}

	// The game: created before the menu, so that P_Levels.Start and ReferenceManager.Start run
	// before Menu.Start.
	static void Game()
	{
		// Created first of all game objects, so its Awake and Start come before those of every
		// object after it.
		P_Levels levels = Obj("P_Levels").AddComponent<P_Levels>();
		Obj("ReferenceManager").AddComponent<ReferenceManager>();
		VehicleSelection selection = Obj("VehicleSelection").AddComponent<VehicleSelection>();
		// Two selectable cars, both children of VehicleSelection: Car1 at x = -3 with top speed
		// 20, and Car2 at x = 3 with top speed 26.
		selection.PlayableVehicles = new[] { Car("Car1", selection.transform, -3, 20), Car("Car2", selection.transform, 3, 26) };
		GameManager game = Obj("GameManager").AddComponent<GameManager>();
		game.ShowFireOnFail = true;
		Obj("ParkingChecker").AddComponent<ParkingChecker>();
		Obj("TargetSpot").AddComponent<TargetSpot>();
		Obj("TargetPickupSpot").AddComponent<TargetPickupSpot>();
		// A null parent keeps the object at the root, and the three-argument Obj sets its world
		// position.
		Obj("Wall", null, new Vector3(0, 0, -20)).AddComponent<Collider>();
		GameObject trailer = Obj("Trailer", null, new Vector3(-10, 0, 0));
		trailer.AddComponent<Collider>();
		trailer.AddComponent<TrailerColisionDetection>();
		GameObject waypoint = Obj("TrafficWaypoint", null, new Vector3(-10, 0, 20));
		waypoint.AddComponent<Collider>();
		waypoint.AddComponent<s_Waypoints>();
		// As a child of the waypoint with localPosition zero, the stopper sits on the waypoint at
		// (-10, 0, 20).
		GameObject stopper = Obj("WaypointStopper", waypoint.transform);
		stopper.AddComponent<Collider>();
		stopper.AddComponent<S_WaypointStopper>();

		// This is the transform that ImlLevelEditorData.LoadLevel moves to each level's start
		// position and angle.
		levels.startingPosition = Obj("StartingPosition").transform;
		Transform cameras = Obj("Cameras").transform;
		GameObject rig = Obj("CameraRig", cameras);
		rig.AddComponent<PivotBasedCameraRig>();
		Obj("ChaseCamera", rig.transform);
		// Of the three rig cameras, only ChaseCamera stays active.
		Obj("TopCamera", rig.transform).SetActive(false);
		Obj("HoodCamera", rig.transform).SetActive(false);
		levels.mainCamera = rig;
		levels.vehicleSelectionCamera = Obj("VehicleSelectionCamera", cameras, new Vector3(0, 3, -8));
		// The selection camera starts off. It is also given to P_Levels so that it can be switched
		// on later.
		levels.vehicleSelectionCamera.SetActive(false);
		Obj("CameraManager").AddComponent<CameraManager>();
		RacingManager racing = Obj("RacingManager").AddComponent<RacingManager>();

		// The level editor's maps: one a level, shown only while it is loaded.
		Transform maps = Obj("Maps").transform;
		// One map per level, all under Maps. A level's objects are children of its map, so
		// activating the map shows them.
		GameObject map1 = Obj("Map1", maps), map2 = Obj("Map2", maps), map3 = Obj("Map3", maps);
		GameObject police = Obj("Police", map2.transform);
		AudioSource siren = police.AddComponent<AudioSource>();
		siren.clip = Clip("Siren", 2);
		siren.loop = true;
		// The police siren is a looping 2-second clip that starts disabled.
		siren.enabled = false;
		police.AddComponent<PoliceModule>();
		Obj("PoliceCar", police.transform);

		GameObject waypoints = Obj("Waypoints", map3.transform);
		waypoints.AddComponent<RacingWaypoints>();
		// The four corners of a 77 × 120 rectangle (x from 3 to 80, z from -40 to 80), named
		// Waypoint1 to Waypoint4 in this order.
		Vector3[] points = { new Vector3(3, 0, 80), new Vector3(80, 0, 80), new Vector3(80, 0, -40), new Vector3(3, 0, -40) };
		for (int i = 0; i < points.Length; i++)
		{
			Obj("Waypoint" + (i + 1), waypoints.transform, points[i]);
		}
		GameObject ai = Obj("Opponent", map3.transform, new Vector3(3, 0, 0));
		ai.AddComponent<CarControl>().TopSpeed = 18;
		ai.AddComponent<CarDamage>();
		ai.AddComponent<Rigidbody>();
		ai.AddComponent<Collider>();
		ai.AddComponent<RacingAI>();
		// Because of ImlMapEditorPiece, LoadLevel calls Place on the opponent whenever map3 is the
		// loaded level.
		ai.AddComponent<ImlMapEditorPiece>();
		GameObject lap = Obj("LapTrigger", map3.transform, new Vector3(0, 0, 10));
		lap.AddComponent<Collider>();
		lap.AddComponent<LapTrigger>();
		foreach (GameObject map in new[] { map1, map2, map3 })
		{
			// Every map starts inactive. LoadLevel then activates only the current level's map.
			map.SetActive(false);
		}

		levels._mapData = ScriptableObject.CreateInstance<ImlLevelEditorData>();
		// Level numbers 1 to 3 map to indexes 0 to 2, because LoadLevel reads Levels[levelNumber -
		// 1]. The time limits are 60, 90 and 120.
		levels._mapData.Levels = new[]
		{
			Level(map1, ParkingChecker.TypeOfParking.Parking, 60, new Vector3(0, 0, 40), new Vector3(0, 0, -60)),
			Level(map2, ParkingChecker.TypeOfParking.PickUp, 90, new Vector3(-30, 0, 0), new Vector3(0, 0, 50)),
			Level(map3, ParkingChecker.TypeOfParking.Racing, 120, new Vector3(0, 0, 100), new Vector3(0, 0, -60)),
		};
		// Index 2 is level 3, the racing level on map3.
		levels._mapData.Levels[2].LevelData.RacingOponentHandicap = 0.9f;

		// BuildMenu comes after the world, so the world's components start before the menu's. Its
		// static outputs are then handed to the game components.
		BuildMenu();
		game.SpeedMeterLabel = speedLabel;
		levels._levelTableParent = levelTable;
		racing.Semaphore = semaphore;
	}

	static GameObject Car(string name, Transform parent, float x, float topSpeed)
	{
		GameObject car = Obj(name, parent, new Vector3(x, 0, 0));
		// The tag marks each selectable car as "Player".
		car.tag = "Player";
		// The Fire child starts inactive and is passed to Player.
		GameObject fire = Obj("Fire", car.transform);
		fire.SetActive(false);
		car.AddComponent<Player>().fire = fire;
		car.AddComponent<ScoreSystem>();
		car.AddComponent<CarController>();
		car.AddComponent<CarControl>().TopSpeed = topSpeed;
		car.AddComponent<CarDamage>();
		car.AddComponent<Rigidbody>();
		car.AddComponent<Collider>();
		car.AddComponent<CarStarter>();
		// Audio children: a 1.5-second EngineStart that does not play on awake, plus Transmission
		// and Engine sources that loop but start muted.
		Transform audio = Obj("Audio", car.transform).transform;
		AudioSource start = Obj("EngineStart", audio).AddComponent<AudioSource>();
		start.clip = Clip("EngineStart", 1.5f);
		start.playOnAwake = false;
		foreach (string running in new[] { "Transmission", "Engine" })
		{
			AudioSource engine = Obj(running, audio).AddComponent<AudioSource>();
			engine.clip = Clip(running);
			engine.loop = true;
			engine.mute = true;
		}
		Obj("Lights", car.transform).SetActive(false);
		// The position is in world space. The car stands at (x, 0, 0), so the arrow ends up 2
		// units above it: for Car1, that is (-3, 2, 0).
		GameObject arrow = Obj("Arrow", car.transform, new Vector3(x, 2, 0));
		arrow.AddComponent<LookAtTargetSpot>();
		Obj("ArrowMesh", arrow.transform).AddComponent<Renderer>();
		return car;
	}

	static ImlLevel Level(GameObject map, ParkingChecker.TypeOfParking type, float time, Vector3 target, Vector3 pickup)
	{
		LevelData data = new LevelData();
		data.TypeOfParking = type;
		data.TimeToComplete = time;
		data.TargetSpotPosition = target;
		data.PickupSpotPosition = pickup;
		ImlLevel level = new ImlLevel();
		level.LevelData = data;
		level.Map = map;
		return level;
	}

	// The menu with every screen the code activates by name. The HUD comes first, so that the
	// Options screen finds the HUD's options toggle in the game scene.
	static void BuildMenu()
	{
		// New lists on every build, so screens and controls from a previously loaded scene are
		// dropped.
		gameOnly = new List<MenuScreen>();
		hiddenOnHosts = new List<MenuControl>();
		GameObject root = Obj("Menu");
		Menu menu = root.AddComponent<Menu>();
		menu.MenuStyle = ScriptableObject.CreateInstance<UGMenuEditorData>();
		menu.MenuStyle.Background = Tex("Background");
		// The menu holds the same list object, so screens that Scr adds to gameOnly later also
		// appear in DisabledOnMenuScene.
		menu.DisabledOnMenuScene = gameOnly;
		Transform m = root.transform;

		// The HUD is built first and flagged as a game-only screen.
		MenuScreen hud = Scr<MenuScreen>(m, "HUD", true);
		hud.ShowBackground = false;
		MenuText time = Txt(hud, "Time", "0:00", TC, 540, 10, 200, 60);
		time.gameObject.AddComponent<MinuteCounter>();
		speedLabel = Txt(hud, "Speed", "0 km/h", TC, 540, 70, 200, 40);
		HealthBar health = Ctl<HealthBar>(hud, "HealthBar", TL, 20, 20, 300, 30);
		health.Textures = new[] { Tex("HealthBack"), Tex("HealthFill"), Tex("HealthFrame") };
		Txt(hud, "PenaltyText", "Bump! -10 s", MC, 440, 200, 400, 60).gameObject.AddComponent<PenaltyText>();
		Txt(hud, "PickupText", "Picked up!", MC, 440, 270, 400, 60).gameObject.AddComponent<PickupText>();
		// Kept in the static semaphore field, which Game passes to RacingManager.
		semaphore = Ctl<RacingSemaphore>(hud, "RacingSemaphore", MC, 590, 100, 100, 250);
		semaphore.Textures = new[] { Tex("Light1"), Tex("Light2"), Tex("Light3"), Tex("Go") };
		Ctl<PedalaGas>(hud, "PedalaGas", BR, 1120, 480, 140, 220).Texture = Tex("Gas");
		Ctl<PedalaRikverc>(hud, "PedalaRikverc", BR, 960, 560, 140, 140).Texture = Tex("Reverse");
		Ctl<ControlCursorLeft>(hud, "ControlCursorLeft", BL, 20, 560, 140, 140).Texture = Tex("Left");
		Ctl<ControlCursorRight>(hud, "ControlCursorRight", BL, 180, 560, 140, 140).Texture = Tex("Right");
		Ctl<SteeringWheel>(hud, "SteeringWheel", BL, 20, 420, 280, 280).Texture = Tex("Wheel");
		// SteeringWheelMenu takes the same rectangle as SteeringWheel: (20, 420), 280 × 280.
		SteeringWheelMenu wheel = Ctl<SteeringWheelMenu>(hud, "SteeringWheelMenu", BL, 20, 420, 280, 280);
		wheel.maximumAngle = 180;
		wheel.wheelFreeSpeed = 360;
		Btn<RestartButton>(hud, "Restart", TR, 1080, 20, 180, 50);
		Btn<LevelsButton>(hud, "Levels", TR, 1080, 80, 180, 50);
		Btn<NextCameraButton>(hud, "Camera", TR, 1080, 140, 180, 50);
		Btn<OptionsButton>(hud, "Options", TR, 1080, 200, 180, 50);

		MenuScreen main = Scr<MenuScreen>(m, "Main");
		Txt(main, "Title", "Parking Game", TC, 340, 40, 600, 100, 60);
		// Created before the Main buttons so that the Play and Profile buttons can refer to these
		// screens. Their contents are added further down.
		IdNetPlayMenuScreen playMenu = Scr<IdNetPlayMenuScreen>(m, "IdNetPlayMenu");
		ProfileScreen profile = Scr<ProfileScreen>(m, "Profile");
		Btn<MainMenuPlayButton>(main, "Play", MC, 520, 220).PlayMenuScreen = playMenu;
		Btn<OptionsButton>(main, "Options", MC, 520, 300);
		Btn<IdNetLeaderboardButton>(main, "Leaderboard", MC, 520, 380);
		MenuButton more = Btn<MenuMoreGamesButton>(main, "More Games", MC, 520, 460);
		// The Exit button gets a PlatformDependent component listing the Windows, macOS and Linux
		// players.
		Btn<MenuExitButton>(main, "Exit", MC, 520, 540).gameObject.AddComponent<PlatformDependent>().Platforms =
			new List<RuntimePlatform> { RuntimePlatform.WindowsPlayer, RuntimePlatform.OSXPlayer, RuntimePlatform.LinuxPlayer };
		MenuProfileActivateButton profileButton = Btn<MenuProfileActivateButton>(main, "Profile", TR, 960, 20, 300, 50);
		profileButton.ProfileScreen = profile;
		profileButton.PreLabelValue = "Profile: ";
		MenuButton logo = Btn<MenuLogoLinkButton>(main, "Logo", TL, 150, 20, 200, 80);
		Btn<MenuLinkButton>(main, "Walkthrough", BR, 1040, 650, 220, 50).Link = "https://walkthrough.example.com/parking";
		Btn<MainMenuFacebookButton>(main, "Facebook", BL, 20, 650, 160, 50);
		Btn<MainMenuTwitterButton>(main, "Twitter", BL, 200, 650, 160, 50);
		Btn<MoreGamersPlaceholder>(main, "More Gamers", BC, 480, 650, 320, 50);
		// Exactly two controls go on the hide list: the logo link and the More Games button.
		hiddenOnHosts.Add(logo);
		hiddenOnHosts.Add(more);

		MenuScreen levels = Scr<MenuScreen>(m, "Levels", true);
		Txt(levels, "Title", "Select Level", TC, 340, 40, 600, 100, 60);
		levelTable = Obj("LevelTable", levels.transform).transform;
		// The three level tiles sit at x = 190 + i × 220, which gives 410, 630 and 850. Each is
		// 180 × 180 at y = 260.
		for (int i = 1; i <= 3; i++)
		{
			LevelGui level = Obj("Level " + i, levelTable).AddComponent<LevelGui>();
			level.Alignment = MC;
			level.Position = new Rect(190 + i * 220, 260, 180, 180);
		}
		Btn<SelectVehicleButton>(levels, "Vehicle", MC, 520, 500);
		Btn<MainMenuChangeMenuScreenButton>(levels, "Menu", BL, 20, 640, 200, 60).MenuScreenName = "Main";

		MenuScreen vehicles = Scr<MenuScreen>(m, "VehicleSelection", true);
		vehicles.ShowBackground = false;
		Txt(vehicles, "Title", "Vehicle", TC, 340, 40, 600, 100, 60);
		Btn<VehicleNext>(vehicles, "Next", BR, 1020, 620, 240, 70);
		Btn<VehicleSelect>(vehicles, "Select", BC, 520, 620, 240, 70);
		Btn<VehicleLevels>(vehicles, "Levels", BL, 20, 620, 240, 70);

		MenuScreen score = Scr<MenuScreen>(m, "ScoreScreen", true);
		Txt(score, "Title", "Level Complete", TC, 340, 40, 600, 100, 60);
		Txt(score, "Score", "000", MC, 440, 200, 400, 100, 72).gameObject.AddComponent<ScoreScreen>();
		// The three win screens and the failed screen share their bottom row through EndButtons.
		EndButtons(score, true);

		MenuScreen guest = Scr<MenuScreen>(m, "ScoreScreenGuest", true);
		Txt(guest, "Title", "Level Complete", TC, 340, 40, 600, 100, 60);
		Txt(guest, "Score", "000", MC, 440, 200, 400, 100, 72).gameObject.AddComponent<GuestScoreScreen>();
		Btn<MenuRegisterAndSubmitButton>(guest, "Register & Submit", MC, 440, 320, 400, 60);
		EndButtons(guest, true);

		MenuScreen online = Scr<MenuScreen>(m, "ScoreScreenIdNet", true);
		Txt(online, "Title", "Level Complete", TC, 340, 40, 600, 100, 60);
		// The description label is a separate MenuText on the same screen, and it is passed to
		// IdNetScoreScreen.
		IdNetScoreScreen onlineScore = Txt(online, "Score", "000", MC, 440, 160, 400, 100, 72).gameObject.AddComponent<IdNetScoreScreen>();
		onlineScore.descriptionLabel = Txt(online, "Description", "-", MC, 240, 260, 800, 60, 24);
		Txt(online, "Rank", "-", MC, 440, 320, 400, 50).gameObject.AddComponent<IdNetRankScoreScreen>();
		Btn<IdNetLeaderboardButton>(online, "Leaderboard", BR, 1020, 640, 240, 60);
		EndButtons(online, true);

		MenuScreen complete = Scr<MenuScreen>(m, "GameCompleteScreen", true);
		Txt(complete, "Title", "Game Complete", TC, 340, 40, 600, 100, 60);
		Txt(complete, "Score", "000", MC, 440, 200, 400, 100, 72).gameObject.AddComponent<FinalScoreScreen>();
		Btn<NextLevelButton>(complete, "Play Again", MC, 400, 420);
		Btn<MenuLevelsButton>(complete, "Levels", MC, 660, 420);

		MenuScreen failed = Scr<MenuScreen>(m, "FailedScreen", true);
		Txt(failed, "Title", "Level Failed", TC, 340, 40, 600, 100, 60);
		EndButtons(failed, false);

		OptionsScreen options = Scr<OptionsScreen>(m, "Options");
		Txt(options, "Title", "Options", TC, 340, 40, 600, 100, 60);
		Btn<OptionsSoundToggle>(options, "Sound", MC, 520, 200);
		Btn<ControlerWheelToggle>(options, "Wheel", MC, 260, 320);
		Btn<ControlerTiltToggle>(options, "Tilt", MC, 520, 320);
		Btn<ControlerCursorToggle>(options, "Cursor", MC, 780, 320);
		Btn<MenuBackButton>(options, "Back", BL, 20, 640, 200, 60);

		Txt(playMenu, "Title", "Play", TC, 340, 40, 600, 100, 60);
		playMenu.IdNetNickNameMenuText = Txt(playMenu, "NickName", "Guest", TC, 340, 140, 600, 50);
		playMenu.IdNetLoginButton = Btn<IdNetLoginButton>(playMenu, "Login", MC, 380, 240);
		playMenu.IdNetRegisterButton = Btn<IdNetRegisterButton>(playMenu, "Register", MC, 660, 240);
		playMenu.IdNetPlayEnabledButton = Btn<IdNetPlayButton>(playMenu, "Play Online", MC, 380, 340);
		playMenu.IdNetPlayDisabledButton = Btn<IdNetGuestButton>(playMenu, "Play as Guest", MC, 660, 340);
		playMenu.IdNetLogOffButton = Btn<IdNetLogOffButton>(playMenu, "Sign Out", MC, 520, 440);
		Btn<MenuBackButton>(playMenu, "Back", BL, 20, 640, 200, 60);

		Txt(profile, "Title", "Profile", TC, 340, 40, 600, 100, 60);
		profile.UserNameMenu = Txt(profile, "UserName", "Guest", MC, 340, 160, 600, 60);
		profile.LogOffButton = Btn<ProfileLogOffConfirmButton>(profile, "Log Off", MC, 520, 280);
		Btn<IdNetResetLevelsButton>(profile, "Reset Levels", MC, 520, 360);
		Btn<MenuBackButton>(profile, "Back", BL, 20, 640, 200, 60);

		MenuScreen reset = Scr<MenuScreen>(m, "ProfileLogOff");
		Txt(reset, "Question", "Reset all online levels?", MC, 240, 200, 800, 60);
		Btn<ProfileResetDataConfirmButton>(reset, "Yes", MC, 380, 320);
		// Setting PreviousMenuScreen to profile sends the No button back to the Profile screen.
		Btn<MenuBackButton>(reset, "No", MC, 660, 320).PreviousMenuScreen = profile;

		Board(Scr<MenuScreen>(m, "IdNetLeaderBoard"), "Leaderboard");
		Board(Scr<MenuScreen>(m, "IdNetLeaderBoardGuest"), "Leaderboard (log in to be ranked)");
	}

	// The buttons at the end of a level: replay and next level after a win, try again after a fail.
	static void EndButtons(MenuScreen screen, bool won)
	{
		// After a win, the row is Restart Level (left), Levels (center) and Next Level (right).
		// After a fail, a NextLevelButton labelled "Try Again" takes the left slot.
		if (won)
		{
			Btn<RestartLevelButton>(screen, "Restart Level", MC, 260, 420);
			Btn<NextLevelButton>(screen, "Next Level", MC, 780, 420);
		}
		else
		{
			Btn<NextLevelButton>(screen, "Try Again", MC, 260, 420);
		}
		Btn<MenuLevelsButton>(screen, "Levels", MC, 520, 420);
	}

	static void Board(MenuScreen screen, string title)
	{
		Txt(screen, "Title", title, TC, 240, 40, 800, 80, 48);
		IdNetLeaderBoardListener listener = screen.gameObject.AddComponent<IdNetLeaderBoardListener>();
		listener.GlobalScore = Txt(screen, "GlobalScore", "-", TC, 340, 120, 600, 50);
		// Five leaderboard rows at y = 190 + i × 70 (190 to 470), each with Position, Name, Score
		// and Time texts. The position text runs from "1" to "5".
		listener.IdNetLeaderBoardGuiElements = new IdNetLeaderBoardListener.IdNetLeaderBoardGuiElement[5];
		for (int i = 0; i < 5; i++)
		{
			IdNetLeaderBoardListener.IdNetLeaderBoardGuiElement row = new IdNetLeaderBoardListener.IdNetLeaderBoardGuiElement();
			float y = 190 + i * 70;
			row.Position = Txt(screen, "Position" + i, (i + 1).ToString(), TC, 240, y, 80, 60);
			row.Name = Txt(screen, "Name" + i, "-", TC, 340, y, 300, 60);
			row.Score = Txt(screen, "Score" + i, "-", TC, 660, y, 160, 60);
			row.Time = Txt(screen, "Time" + i, "-", TC, 840, y, 200, 60);
			listener.IdNetLeaderBoardGuiElements[i] = row;
		}
		// Only the main leaderboard gets the All Scores button. The guest board has only Back.
		if (screen.name == "IdNetLeaderBoard")
		{
			Btn<LeaderBoardButton>(screen, "All Scores", BR, 1020, 640, 240, 60);
		}
		Btn<MenuBackButton>(screen, "Back", BL, 20, 640, 200, 60);
	}

	/// <summary>
	/// Adding to gameOnly relies on BuildMenu having created the list first, so Scr is used only
	/// from BuildMenu.
	/// </summary>
	static T Scr<T>(Transform menu, string name, bool gameOnlyScreen = false) where T : MenuScreen
	{
		T screen = Obj(name, menu).AddComponent<T>();
		if (gameOnlyScreen)
		{
			gameOnly.Add(screen);
		}
		return screen;
	}

	static T Ctl<T>(MenuScreen screen, string name, MenuAlignment alignment, float x, float y, float w, float h) where T : MenuControl
	{
		T control = Obj(name, screen.transform).AddComponent<T>();
		control.Alignment = alignment;
		control.Position = new Rect(x, y, w, h);
		return control;
	}

	static T Btn<T>(MenuScreen screen, string text, MenuAlignment alignment, float x, float y, float w = 240, float h = 70) where T : MenuButton
	{
		// Each button's object is named after its component type. Two buttons of the same type on
		// different screens therefore share a name, for example the two OptionsButton objects.
		T button = Ctl<T>(screen, typeof(T).Name, alignment, x, y, w, h);
		button.Text = text;
		return button;
	}

	/// <summary>
	/// Texts default to size 36, and titles pass 60. The name is given separately because many
	/// screens hold several texts.
	/// </summary>
	static MenuText Txt(MenuScreen screen, string name, string text, MenuAlignment alignment, float x, float y, float w, float h, int size = 36)
	{
		MenuText label = Ctl<MenuText>(screen, name, alignment, x, y, w, h);
		label.Text = text;
		label.TextSize = size;
		return label;
	}

	static GameObject Obj(string name, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.SetParent(parent);
			// A parented object is placed on its parent's origin. An object without a parent keeps
			// the default position of a new GameObject.
			go.transform.localPosition = Vector3.zero;
		}
		return go;
	}

	static GameObject Obj(string name, Transform parent, Vector3 position)
	{
		GameObject go = Obj(name, parent);
		// This sets the world position after parenting, so it overrides the local zero set by the
		// other Obj.
		go.transform.position = position;
		return go;
	}

	static Texture2D Tex(string name)
	{
		// Every texture is a new 64 × 64 Texture2D that carries only its name.
		Texture2D texture = new Texture2D(64, 64);
		texture.name = name;
		return texture;
	}

	static AudioClip Clip(string name, float seconds = 1)
	{
		// Mono, 44100 Hz, not streamed. The sample count is 44100 × seconds, truncated to an int:
		// 1.5 seconds gives 66150 samples.
		return AudioClip.Create(name, (int)(44100 * seconds), 1, 44100, false);
	}

	static IdNetUser User(string name, int score)
	{
		// An entry for the other players: the nickname and score vary, and every entry gets the
		// same date.
		IdNetUser user = new IdNetUser();
		user.NickName = name;
		user.Score = score;
		user.Date = "2024-05-01";
		return user;
	}
}
