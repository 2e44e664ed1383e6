/*
 * Builds every level's objects in code and registers a builder per level number with UnityPlayer.
 * Each builder calls Play first. Play creates the boat, managers, scenery and effects, and fills
 * the static fields that Screens and Level1 then read, so that order cannot be swapped. Screens
 * adds the menus' screen manager and screen objects; Level0 then gives it a first screen, while
 * Level1 adds the prototype's own managers on top. The small helpers create named objects,
 * placeholder art and sound, and pass objects to UnityPlayer.Asset through Prefab.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The scenes, built in code in place of the engine's scene and prefab files: level 0 is the game,
/// level 1 the first prototype. Art and sound are blank placeholders with names.
/// </summary>
public static class SceneSetup
{
	/// <summary>
	/// Set by Play and read afterwards by Screens and Level1; each level load overwrites them. If
	/// Screens ran before Play, playerBoat and healthManager would still be null there.
	/// </summary>
	static GameObject playerBoat, healthManager, collisionCheck;
	static List<GameObject> sideEnvironment, tutorialPatterns, naturalPatterns, icePatterns, sandPatterns;
	static Material[] sideMaterials;
	static AudioClip buttonClick;

	/// <summary>
	/// The game's build; the first prototype was a build of its own, with its scene as scene 0.
	/// </summary>
	public static void Register(bool prototype = false)
	{
		// The cast gives both method groups of the conditional one common type; with prototype
		// set, levels 0 and 1 both build Level1.
		UnityPlayer.RegisterLevel(0, prototype ? (System.Action)Level1 : Level0);
		UnityPlayer.RegisterLevel(1, Level1);
	}

	static Texture2D Tex(string name)
	{
		Texture2D texture = new Texture2D(64, 64);
		texture.name = name;
		return texture;
	}

	static AudioClip Clip(string name)
	{
		// One second of mono sound: 44100 samples at 44100 Hz, not streamed.
		return AudioClip.Create(name, 44100, 1, 44100, false);
	}

	static GameObject Obj(string name, GameObject parent, Vector3 localPosition)
	{
		GameObject go = new GameObject(name);
		// Without a parent the object stays at the root, so its local position is its world
		// position.
		if(parent != null)
		{
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = localPosition;
		return go;
	}

	/// <summary>
	/// The trigger flag decides whether others pass through the box or are stopped by it; the
	/// material takes the object's name.
	/// </summary>
	static GameObject Box(string name, GameObject parent, Vector3 localPosition, Vector3 size, string tag, bool trigger)
	{
		GameObject go = Obj(name, parent, localPosition);
		go.tag = tag;
		Collider box = go.AddComponent<Collider>();
		box.size = size;
		box.isTrigger = trigger;
		go.AddComponent<Renderer>().material = new Material(name);
		return go;
	}

	static AudioSource Sound(GameObject go, string clip)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = Clip(clip);
		return source;
	}

	static GameObject Picture(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent, Vector3.zero);
		go.AddComponent<GUITexture>().texture = Tex(name);
		return go;
	}

	/// <summary>
	/// A clickable picture; GUIItem hands its click to the nearest GUIItemsManager among its
	/// ancestors.
	/// </summary>
	static GameObject Item(string name, GameObject parent)
	{
		GameObject go = Picture(name, parent);
		go.AddComponent<GUIItem>();
		return go;
	}

	static GUIText Text(string name, GameObject parent, string text)
	{
		GUIText guiText = Obj(name, parent, Vector3.zero).AddComponent<GUIText>();
		guiText.text = text;
		return guiText;
	}

	/// <summary>
	/// Each name gets its own GUIText, starting empty.
	/// </summary>
	static void Texts(GameObject parent, params string[] names)
	{
		foreach(string name in names)
		{
			Text(name, parent, string.Empty);
		}
	}

	/// <summary>
	/// Callers that keep a value keep what UnityPlayer.Asset returns, not the object they built.
	/// </summary>
	static GameObject Prefab(GameObject go)
	{
		return UnityPlayer.Asset(go);
	}

	/// <summary>
	/// A null defaultScreen makes the manager's Start load no screen at all.
	/// </summary>
	static GameObject SubScreenManager(string name, string defaultScreen)
	{
		ScreenManager manager = new GameObject(name).AddComponent<ScreenManager>();
		manager.defaultScreen = defaultScreen;
		manager.buttonClick = buttonClick;
		return Prefab(manager.gameObject);
	}

	static GameObject Popup(string name, bool fading)
	{
		GameObject popup = Picture(name, null);
		if(fading)
		{
			popup.AddComponent<Fadeinfadeout>();
		}
		else
		{
			popup.AddComponent<Zooming>();
		}
		return popup;
	}

	/// <summary>
	/// A null clip leaves the effect silent; AutoDestruct1 gets the lifetime in seconds.
	/// </summary>
	static GameObject Effect(string name, string clip, float duration)
	{
		GameObject effect = new GameObject(name);
		if(clip != null)
		{
			Sound(effect, clip);
		}
		effect.AddComponent<AutoDestruct1>().duration = duration;
		return Prefab(effect);
	}

	/// <summary>
	/// A group of obstacles along 160 units of the lane: wood to shoot, coins, a rock and a plastic
	/// barrel.
	/// </summary>
	static GameObject Pattern(string name)
	{
		// Positions run from z -70 to 75 along the pattern. Only the coins are triggers, so the
		// boat passes through them while every other box is solid; the rock alone sits off the
		// centre line, at x -3.5.
		GameObject pattern = Obj(name, null, Vector3.zero);
		Box("WoodenLog", pattern, new Vector3(0, 1, -70), new Vector3(2, 2, 1.5f), "Wood", false);
		Box("Coin", pattern, new Vector3(0, 1, -50), new Vector3(1, 1, 1), "Coins", true);
		Box("Coin", pattern, new Vector3(0, 1, -45), new Vector3(1, 1, 1), "Coins", true);
		Box("WoodenBarrel", pattern, new Vector3(0, 1, -25), new Vector3(1.5f, 2, 1.5f), "Woodenbarrel", false);
		Box("Rock", pattern, new Vector3(-3.5f, 1, 0), new Vector3(2.5f, 2, 2.5f), "Rocks", false);
		Box("Coin", pattern, new Vector3(0, 1, 15), new Vector3(1, 1, 1), "Coins", true);
		Box("WoodenBox", pattern, new Vector3(0, 1, 35), new Vector3(1.5f, 1.5f, 1.5f), "Woodenbox", false);
		Box("WoodenBoat", pattern, new Vector3(1.5f, 1, 55), new Vector3(2, 1.5f, 3), "Woodenboat", false);
		Box("PlasticBarrel", pattern, new Vector3(-1.5f, 1, 75), new Vector3(1.5f, 2, 1.5f), "Plasticbarrel", false);
		return pattern;
	}

	static List<GameObject> Patterns(string theme)
	{
		// Three per theme, named like "IcePattern1" to "IcePattern3".
		return new List<GameObject> { Pattern(theme + "Pattern1"), Pattern(theme + "Pattern2"), Pattern(theme + "Pattern3") };
	}

	/// <summary>
	/// The objects both levels play with: the boat, its guns and camera, the managers, the scenery,
	/// the water and the effects and popups they spawn.
	/// </summary>
	static void Play(int levelCount)
	{
		buttonClick = Clip("ButtonClick");
		sideMaterials = new Material[9];
		string[] themes = { "Natural", "Ice", "Sand" };
		for(int i = 0; i < sideMaterials.Length; i++)
		{
			// Three materials per theme: i / 3 picks the theme and i % 3 + 1 the number, so i = 4
			// gives "SideIce2" and i = 8 gives "SideSand3".
			sideMaterials[i] = new Material("Side" + themes[i / 3] + (i % 3 + 1));
		}

		healthManager = new GameObject("HealthManager");
		HealthManaging healthmanaging = healthManager.AddComponent<HealthManaging>();
		// Created disabled, like the crosshair, the input handler and the boat's controller below;
		// none of them runs until something enables it.
		healthmanaging.enabled = false;
		StatsManager statsmanager = new GameObject("StatsManager").AddComponent<StatsManager>();
		ShopManager shop = new GameObject("ShopManager").AddComponent<ShopManager>();
		// Four bullet costs and three health costs, as many as the BulletPack and HealthPack items
		// that GearScreen adds; two entries per boat, as many as its Paintjob items.
		shop.CostofBullets = new int[] { 40, 70, 100, 200 };
		shop.CostofHealth = new int[] { 30, 50, 90 };
		shop.Boat1Textures = new int[] { 0, 150 };
		shop.Boat2Textures = new int[] { 250, 400 };
		shop.statsmanager = statsmanager;

		// The boat floats on the water at y 0.5 and drives towards +z.
		playerBoat = Obj("PlayerBoat", null, new Vector3(0, 0.5f, 0));
		playerBoat.tag = "Player";
		playerBoat.AddComponent<Collider>().size = new Vector3(2, 1.5f, 4);
		playerBoat.AddComponent<Rigidbody>();
		Floater floater = playerBoat.AddComponent<Floater>();
		floater.waterLevel = 0.5f;
		floater.floatHeight = 2;
		floater.bounceDamp = 0.05f;
		Sound(playerBoat, "BoatEngine");
		GameObject hull = Obj("Latest_Boat_01", playerBoat, Vector3.zero);
		hull.AddComponent<Renderer>().material = new Material("BoatHull1");
		GameObject hull2 = Obj("Boat_02", playerBoat, Vector3.zero);
		hull2.AddComponent<Renderer>().material = new Material("BoatHull2");
		// Only the first hull shows at first; both hulls and the glass are handed to
		// ObstaclesCollisions at the end of Play.
		hull2.renderer.enabled = false;
		GameObject glass = Obj("Boat_02_Glass", hull2, new Vector3(0, 0.6f, 0.5f));
		glass.AddComponent<Renderer>().material = new Material("BoatGlass");
		glass.renderer.enabled = false;

		GameObject guns = Obj("Guns", playerBoat, new Vector3(0, 0.8f, 0.5f));
		guns.tag = "Guns";
		Sound(Obj("EmptyClick", guns, Vector3.zero), "EmptyClick");
		Sound(guns, "GunShot");
		GunControlling guncontrolling = guns.AddComponent<GunControlling>();
		guncontrolling.fireRate = 0.1f;
		guncontrolling.explosion = Effect("BarrelExplosion", "Explosion", 3);
		guncontrolling.waterfire = Effect("WaterSplash", null, 1);
		GameObject gun1 = Obj("Gun001", guns, new Vector3(-0.4f, 0, 0));
		GameObject gun2 = Obj("Gun002", guns, new Vector3(0.4f, 0, 0));
		// Each flash sits 0.6 ahead of its gun, added in the same order, Gun001 then Gun002, as
		// the guns in boat.Guns.
		guncontrolling.muzzleFlash.Add(Obj("MuzzleFlash1", gun1, new Vector3(0, 0, 0.6f)).AddComponent<Renderer>());
		guncontrolling.muzzleFlash.Add(Obj("MuzzleFlash2", gun2, new Vector3(0, 0, 0.6f)).AddComponent<Renderer>());
		// Below the boat, so that the crosshair drawn above it aims about 30 units ahead.
		GameObject crosshairTarget = Obj("CrosshairTarget", playerBoat, new Vector3(0, -1.5f, 0));

		// The camera starts 5.5 above and 10 behind the boat's start. The LookAt below aims it at
		// the boat before the first frame.
		GameObject mainCamera = Obj("Main Camera", null, new Vector3(0, 5.5f, -10));
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<AudioSource>();
		SoundManager sound = mainCamera.AddComponent<SoundManager>();
		sound.MenuBG = Clip("MenuMusic");
		sound.GameBG = Clip("GameMusic");
		sound.BoatstartSound = Clip("BoatStart");
		sound.GlassBreak = Clip("GlassBreak");
		sound.LevelUp = Clip("LevelUp");
		sound.TimeIndication = Clip("TimeIndication");
		Crosshair crosshair = mainCamera.AddComponent<Crosshair>();
		crosshair.Target = crosshairTarget;
		crosshair.CrosshairTexture = Tex("Crosshair");
		crosshair.width = 32;
		crosshair.height = 32;
		crosshair.enabled = false;
		CameraFollow follow = mainCamera.AddComponent<CameraFollow>();
		follow.target = playerBoat.transform;
		mainCamera.AddComponent<ResizingViewport>();
		mainCamera.transform.LookAt(playerBoat.transform);

		InputManaging input = new GameObject("InputHandler").AddComponent<InputManaging>();
		input.PlayerBoat = playerBoat;
		input.fire = Tex("FireButton");
		input.pauserect = new Rect(880, 0, 80, 80);
		input.enabled = false;

		// Three pieces of side scenery, already where the level manager first puts them.
		sideEnvironment = new List<GameObject>();
		List<GameObject> creationPoints = new List<GameObject>();
		for(int i = 1; i <= 3; i++)
		{
			// The pieces stand 200 apart: i = 1 at z 500, i = 2 at 300, i = 3 at 100, each with a
			// side wall at x -9 and x 9.
			GameObject env = Obj("Env" + i, null, new Vector3(0, 0, 700 - 200 * i));
			GameObject pattern = Obj("Pattern", env, Vector3.zero);
			Obj("SideLeftside", pattern, new Vector3(-9, 0, 0)).AddComponent<Renderer>();
			Obj("SideRightside", pattern, new Vector3(9, 0, 0)).AddComponent<Renderer>();
			// One creation point per piece, added in the same order as sideEnvironment.
			creationPoints.Add(Obj("CreationPoints", env, Vector3.zero));
			sideEnvironment.Add(env);
		}
		tutorialPatterns = Patterns("Tutorial");
		naturalPatterns = Patterns("Natural");
		icePatterns = Patterns("Ice");
		sandPatterns = Patterns("Sand");

		// Unit boxes scaled to 300 long. Water1, centred on z 0, and Water2, centred on z 300,
		// meet end to end and cover z -150 to 450.
		GameObject water1 = Box("Water1", null, new Vector3(0, -0.5f, 0), Vector3.one, "water", false);
		water1.transform.localScale = new Vector3(30, 1, 300);
		GameObject water2 = Box("Water2", null, new Vector3(0, -0.5f, 300), Vector3.one, "water", false);
		water2.transform.localScale = new Vector3(30, 1, 300);

		// The end scenery waits far ahead until the level manager brings it up. Its tunnel mouth
		// lies 150 units before it, between two walls that end the run.
		GameObject endScenario = Obj("EndScenario", null, new Vector3(0, 0, 5000));
		// The mouth is 8 wide (x -4 to 4) at world z 4850. Each wall is 6 wide at x ±7, covering 4
		// to 10 on its side, so the walls leave exactly the mouth open, 2 units further ahead.
		Box("Tunnel Enter", endScenario, new Vector3(0, 1, -150), new Vector3(8, 4, 1), "Tunnel Enter", true);
		Box("FrontColliderLeft", endScenario, new Vector3(-7, 1, -152), new Vector3(6, 4, 1), "FrontColliders", false);
		Box("FrontColliderRight", endScenario, new Vector3(7, 1, -152), new Vector3(6, 4, 1), "FrontColliders", false);
		Obj("Tunnel", endScenario, new Vector3(0, 0, -25)).AddComponent<Renderer>().material = new Material("Tunnel");

		// A zooming popup with two empty level texts, handed to the level manager through Prefab
		// below.
		GameObject levelClear = Popup("LevelClear", false);
		Sound(levelClear, "LevelUp");
		Text("LevelCount1", levelClear, string.Empty);
		Text("LevelCountTop", levelClear, string.Empty);

		LevelManager levels = new GameObject("LevelManager").AddComponent<LevelManager>();
		levels.SideEnvironment = sideEnvironment;
		levels.boat = playerBoat;
		levels.material = sideMaterials;
		// Filled as in the scene, so that a level can be changed before the first one has filled it.
		levels.CreationPoint = creationPoints;
		levels.water1 = water1;
		levels.water2 = water2;
		levels.TuitorialPatterns = tutorialPatterns;
		levels.NaturalPatterns = naturalPatterns;
		levels.IcePatterns = icePatterns;
		levels.SandPatterns = sandPatterns;
		// 1 when building the game, 0 when building the prototype.
		levels.Levelcount = levelCount;
		levels.EndSceneraio = endScenario;
		levels.levelclear_GO = Prefab(levelClear);

		BoatControling boat = playerBoat.AddComponent<BoatControling>();
		boat.maxSpeed = 30;
		boat.accelerationRate = 0.8f;
		boat.boatrotationspeed = 60;
		boat.levelmanager = levels;
		boat.Guns.Add(gun1.transform);
		boat.Guns.Add(gun2.transform);
		boat.enabled = false;

		// The trigger is slightly larger than the boat's own 2 × 1.5 × 4 box, so obstacles
		// touching the hull fall inside it too.
		collisionCheck = Obj("Collisioncheck", playerBoat, Vector3.zero);
		Collider trigger = collisionCheck.AddComponent<Collider>();
		trigger.size = new Vector3(2.2f, 2, 4.4f);
		trigger.isTrigger = true;
		ObstaclesCollisions collisions = collisionCheck.AddComponent<ObstaclesCollisions>();
		collisions.PlayerBoat = playerBoat;
		collisions.ExplosionPrefab = Effect("Explosion", "BoatExplosion", 2);
		collisions.ParticlePrefab.Add(Effect("WoodParticles", "WoodHit", 2));
		collisions.ParticlePrefab.Add(Effect("CoinParticles", "CoinPickup", 1));
		collisions.ParticlePrefab.Add(Effect("Bubbles", null, 2));
		// Three zooming popups, then four fading ones, in this order.
		collisions.Popups.Add(Prefab(Popup("GameOverPopup", false)));
		collisions.Popups.Add(Prefab(Popup("TimeUpPopup", false)));
		collisions.Popups.Add(Prefab(Popup("LevelUpPopup", false)));
		GameObject hurryUp = Popup("HurryUpPopup", true);
		Sound(hurryUp, "TimeIndication");
		collisions.Popups.Add(Prefab(hurryUp));
		collisions.Popups.Add(Prefab(Popup("LowAmmoPopup", true)));
		collisions.Popups.Add(Prefab(Popup("LowHealthPopup", true)));
		collisions.Popups.Add(Prefab(Popup("DamageCriticalPopup", true)));
		collisions.statsmanager = statsmanager;
		collisions.shopmanager = shop;
		collisions.guncontrolling = guncontrolling;
		collisions.Endscenarion = endScenario;
		// Four paints, as many as the BoatPaint pictures each gear screen shows.
		collisions.boattextures = new Texture[] { Tex("BoatPaint1"), Tex("BoatPaint2"), Tex("BoatPaint3"), Tex("BoatPaint4") };
		collisions.boat = hull;
		collisions.boat2 = hull2;
		collisions.boat2glass = glass;
	}

	/// <summary>
	/// The game: the play objects, the menus' screen manager and every screen prefab it loads.
	/// </summary>
	static void Level0()
	{
		// Play must come first, because Screens reads playerBoat, healthManager, collisionCheck
		// and buttonClick. The default screen is set before the manager's Start runs, which is
		// when it gets loaded.
		Play(1);
		Screens().defaultScreen = "LaunchScreen";
	}

	/// <summary>
	/// The menus' screen manager, showing no screen until one is loaded, and every screen prefab.
	/// </summary>
	static ScreenManager Screens()
	{
		// Level1 hides this object again by finding it by name, so the name must stay the same.
		GameObject mainBackGround = Picture("MainBackGround", null);
		GameObject tips = new GameObject("TuitoralLevelTips");
		Tuitorial tuitorial = tips.AddComponent<Tuitorial>();
		tuitorial.Basic = Text("Basic", tips, "Steer with the arrows or by tilting").gameObject;
		tuitorial.tip1 = Text("Tip1", tips, "Hold the screen to shoot wooden obstacles").gameObject;
		tuitorial.tip2 = Text("Tip2", tips, "Collect coins to buy gear").gameObject;
		tuitorial.tip3 = Text("Tip3", tips, "Avoid rocks and reach the tunnel in time").gameObject;
		Prefab(tips);

		// No default screen here: Level0 sets one, while Level1 leaves the manager empty.
		ScreenManager screens = new GameObject("ScreenManager").AddComponent<ScreenManager>();
		screens.buttonClick = buttonClick;
		Manager reset = new GameObject("ResetManager").AddComponent<Manager>();
		reset.MainbackGround = mainBackGround;
		reset.PlayerBoat = playerBoat;
		reset.Collisioncheck = collisionCheck;
		// Takes the components that Play added to these objects.
		reset.healthmanaging = healthManager.GetComponent<HealthManaging>();
		reset.obstaclecollision = collisionCheck.GetComponent<ObstaclesCollisions>();

		// Kept to serve the pause and game-over screens; with a null default it shows nothing
		// until a screen is loaded into it.
		GameObject subScreenManager = SubScreenManager("subScreenManager", null);
		// Not kept here; they are loaded later by name at the stats, gear and coin screens, so
		// they must be created before those calls.
		SubScreenManager("StatsScrollSubScreenManager", "StatsScroll");
		SubScreenManager("CoinsSubScreen", "CoinPacks");

		GameObject launch = new GameObject("LaunchScreen");
		launch.AddComponent<OnLaunchScreen>();
		Picture("Splash", launch);
		Prefab(launch);

		MainScreenGUIItemsManager menu = Menu("Mainmenu");
		menu.subscreenmanager = SubScreenManager("tutorialNeedSubScreen", "TutorialNeed");
		Item("Play", menu.gameObject);
		Item("GearButton", menu.gameObject);
		Item("Statsbutton", menu.gameObject);
		Item("Settings", menu.gameObject);
		menu._RemoveAdsButton = Item("RemoveAdsButton", menu.gameObject);
		menu._GameCentre = Item("GameCenter", menu.gameObject);

		MainScreenGUIItemsManager question = Menu("TutorialNeed");
		Text("Question", question.gameObject, "Play the tutorial?");
		Item("YesTutorial", question.gameObject);
		Item("NoTutorial", question.gameObject);

		MainScreenGUIItemsManager loading = Menu("LoadingBackGround");
		loading.gametips = tips;
		LoadingScreen loadingScreen = loading.gameObject.AddComponent<LoadingScreen>();
		Picture("LoadText", loading.gameObject);
		loadingScreen.Loading = Text("Loading", loading.gameObject, "Loading...").gameObject;
		loadingScreen.TaptoStart = Item("TapToStart", loading.gameObject);
		loadingScreen.LoadingTextures = new List<Texture2D> { Tex("Loading1"), Tex("Loading2"), Tex("Loading3") };

		MainScreenGUIItemsManager hud = Menu("HUD");
		HUDManager hudManager = hud.gameObject.AddComponent<HUDManager>();
		hudManager.GamePlayBG = new List<Texture> { Tex("HUDHealthy"), Tex("HUDCracked"), Tex("HUDBroken"), Tex("HUDShattered") };
		Picture("HUDBackGround", hud.gameObject);
		Picture("HUDBack", hud.gameObject);
		string[] hudTexts = { "Distance", "Health", "Bullet", "Coins", "TimeRemain", "Speed" };
		// Six readouts 110 apart: i = 0 puts Distance at (20, 500) and i = 5 puts Speed at (570,
		// 500). Each shadow lies 2 right and 2 below its text.
		for(int i = 0; i < hudTexts.Length; i++)
		{
			GUIText text = Text(hudTexts[i], hud.gameObject, string.Empty);
			text.pixelOffset = new Vector2(20 + 110 * i, 500);
			text.gameObject.AddComponent<ResizingGUIText>();
			GUIText shadow = Text(hudTexts[i] + "Shadow", hud.gameObject, string.Empty);
			shadow.pixelOffset = new Vector2(22 + 110 * i, 498);
			shadow.gameObject.AddComponent<ResizingGUIText>();
		}
		Item("PauseButton", hud.gameObject);

		MainScreenGUIItemsManager pause = Menu("PauseScreen");
		pause.subscreenmanager = subScreenManager;
		Item("Resume", pause.gameObject);
		Item("Retry", pause.gameObject);
		Item("Home", pause.gameObject);
		Item("GearButton2", pause.gameObject);
		Texts(pause.gameObject, "Distance1", "Distance2", "DistanceShadows", "ObstaclesDestroyed1", "ObstaclesDestroyed2", "ObstaclesDestroyedShadows");

		MainScreenGUIItemsManager gameOver = Menu("GameOverScreen");
		gameOver.subscreenmanager = subScreenManager;
		gameOver.gametips = tips;
		Item("GHome", gameOver.gameObject);
		Item("GRetry", gameOver.gameObject);
		Item("GearButton2", gameOver.gameObject);
		Texts(gameOver.gameObject, "Distance1", "Distance2", "DistanceShadows", "ObstaclesDestroyed1", "ObstaclesDestroyed2", "ObstaclesDestroyedShadows",
			"TimeBonus1", "TimeBonus2", "TimeBonusShadows", "TotaslScore1", "TotaslScore2", "TotaslScoreShadows",
			"TotaslCoinsCollected", "TotaslCoinsCollected1", "TotaslCoinsCollectedShadow");

		MainScreenGUIItemsManager stats = Menu("StatsScreen");
		// Loaded by the name given to SubScreenManager above.
		stats.subscreenmanager = Resources.Load("StatsScrollSubScreenManager") as GameObject;
		Item("Stats", stats.gameObject);
		Texts(stats.gameObject, "DistanceCovered1", "DistanceCovered2", "DistanceCoveredShadow", "ObstaclesDestroyed1", "ObstaclesDestroyed2", "ObstaclesDestroyedShadow",
			"LevelCleared1", "LevelCleared2", "LevelClearedShadow", "HighestScore1", "HighestScore2", "HighestScoreShadow",
			"LifeDistanceCovered1", "LifeDistanceCovered2", "LifeDistanceCoveredShadow", "LifeObstaclesDestroyed1", "LifeObstaclesDestroyed2", "LifeObstaclesDestroyedShadow",
			"LifeLevelCleared1", "LifeLevelCleared2", "LifeLevelClearedShadow", "LifeHighScore1", "LifeHighScore2", "LifeHighScoreShadow");
		GameObject scroll = new GameObject("StatsScroll");
		Picture("ScrollBar", scroll);
		Prefab(scroll);

		MainScreenGUIItemsManager settings = Menu("Settings");
		Item("MusicOn", settings.gameObject);
		Item("MusicOff", settings.gameObject);
		Item("SFXOn", settings.gameObject);
		Item("SFXOff", settings.gameObject);
		Item("Reset", settings.gameObject);
		Item("Close", settings.gameObject);

		// Two shop screens that differ in their back item, and only the first gets PaintJob1 and
		// PaintJob2 (see the check below).
		GearScreen("GearScreen", "Gear");
		GearScreen("GearScreen 1", "Gear2");
		// The coin screen shows the packs over the shop it replaces; while it starts, that shop's
		// texts and tabs are still there to be found.
		GameObject coinScreen = new GameObject("CoinScreen");
		// Uses the same manager class as the shop, sharing the coin sub-screen manager loaded by
		// name.
		coinScreen.AddComponent<GearScreenGUIItemsMAnager>().subscreenmanager = Resources.Load("CoinsSubScreen") as GameObject;
		Text("Title", coinScreen, "More coins");
		Item("BackFromCoinsButton", coinScreen);
		Prefab(coinScreen);
		GameObject coinPacks = new GameObject("CoinPacks");
		Text("CoinPackList", coinPacks, "1000 / 2500 / 5000 / 12000 / 25000 coins");
		Prefab(coinPacks);

		MainScreenGUIItemsManager sure = Menu("AreUSure");
		Text("Question", sure.gameObject, "Restart this run?");
		Item("Yes", sure.gameObject);
		Item("No", sure.gameObject);
		MainScreenGUIItemsManager sureHome = Menu("AreUSureHome");
		Text("Question", sureHome.gameObject, "Leave this run?");
		Item("YesHome", sureHome.gameObject);
		Item("NoHome", sureHome.gameObject);

		MainScreenGUIItemsManager tutorialEnd = Menu("TutorialEnd");
		Text("Message", tutorialEnd.gameObject, "Tutorial complete!");
		Item("TutorialFinish", tutorialEnd.gameObject);
		// With TutorialEnd as its default, this manager loads that screen when it starts.
		collisionCheck.GetComponent<ObstaclesCollisions>().tutorialend = SubScreenManager("SubscreenManagerForTutorial", "TutorialEnd");
		return screens;
	}

	/// <summary>
	/// Returns the component on the object it built, not what Prefab returns, so items that callers
	/// add afterwards go onto that object.
	/// </summary>
	static MainScreenGUIItemsManager Menu(string name)
	{
		MainScreenGUIItemsManager menu = new GameObject(name).AddComponent<MainScreenGUIItemsManager>();
		Prefab(menu.gameObject);
		return menu;
	}

	/// <summary>
	/// The shop: bullet and health packs with their buy buttons, the paints, the coin balance.
	/// </summary>
	static void GearScreen(string name, string backItem)
	{
		GameObject screen = new GameObject(name);
		GearScreenGUIItemsMAnager gear = screen.AddComponent<GearScreenGUIItemsMAnager>();
		gear.subscreenmanager = Resources.Load("CoinsSubScreen") as GameObject;
		gear._BackButton = Item(backItem, screen).GetComponent<GUIItem>();
		gear._moreCoins = Item("MoreCoins", screen);
		foreach(string item in new string[] { "BulletPack1", "BulletPack2", "BulletPack3", "BulletPack4", "BuyBullet",
			"HealthPack1", "HealthPack2", "HealthPack3", "BuyHealth", "Paintjob1_1", "Paintjob1_2", "Paintjob2_1", "Paintjob2_2" })
		{
			Item(item, screen);
		}
		// Only the screen named exactly "GearScreen" gets these two.
		if(name == "GearScreen")
		{
			Item("PaintJob1", screen);
			Item("PaintJob2", screen);
		}
		Picture("LockedBulletPack4", screen);
		Picture("FullBullet", screen);
		Picture("FullHealth", screen);
		Texts(screen, "BulletAvailabe", "HealthAvailabe", "CoinsAvailable", "CoinsAvailable2", "CoinsAvailableShadow",
			"BulletCoins", "HealthCoins", "Paint1Coins", "Paint2Coins");
		// BoatPaints is filled in order, from BoatPaint1 to BoatPaint4.
		for(int i = 1; i <= 4; i++)
		{
			gear.BoatPaints.Add(Picture("BoatPaint" + i, screen));
		}
		// Called only after every child is in place.
		Prefab(screen);
	}

	/// <summary>
	/// The first prototype: the same play objects, started from GameManaging's button, with its
	/// own stage fades, obstacle spawner, distance text and FPS counter.
	/// </summary>
	static void Level1()
	{
		// Play gets 0 as the level count, and its objects come first as in the game.
		Play(0);
		// The game-over path and its screens: the menu background waits hidden, and a pause
		// button stands where the HUD would hold it.
		Screens();
		// GameObject.Find sees active objects only; Picture leaves MainBackGround active, so it is
		// found here and then hidden.
		GameObject.Find("MainBackGround").SetActive(false);
		// A plain named object with no GUIItem, so clicks do not reach it.
		Obj("PauseButton", null, Vector3.zero);
		GameManaging game = new GameObject("GameManager").AddComponent<GameManaging>();
		game.UI = Tex("StartScreen");
		// Placed at the root, starting at "0".
		Text("Distance", null, "0");
		ScoreManaging score = new GameObject("ScoreManager").AddComponent<ScoreManaging>();
		score.Boat = playerBoat;
		new GameObject("FPS").AddComponent<FPS>();

		LevelGeneration stages = new GameObject("LevelGeneration").AddComponent<LevelGeneration>();
		stages.SideEnvironment = sideEnvironment;
		stages.TuitorialPatterns = tutorialPatterns;
		stages.NaturalPatterns = naturalPatterns;
		stages.IcePatterns = icePatterns;
		stages.SandPatterns = sandPatterns;
		stages.fadeOutTexture = Tex("Fade");
		stages.Playerboat = playerBoat;
		stages.material = sideMaterials;

		ObstacleCreation creation = new GameObject("ObstacleCreation").AddComponent<ObstacleCreation>();
		string[] modes = { "Easy", "Medium", "Hard" };
		creation.obstacleInfo = new ObstacleInfo[modes.Length];
		for(int i = 0; i < modes.Length; i++)
		{
			ObstacleInfo info = new ObstacleInfo();
			info.name = modes[i];
			// Each mode gets 30 as its duration and two obstacles, such as "EasyBarrel" tagged
			// Woodenbarrel and "EasyBox" tagged Woodenbox.
			info.levelDuration = 30;
			info.obstaclePrefab = new GameObject[] { Obstacle(modes[i] + "Barrel", "Woodenbarrel"), Obstacle(modes[i] + "Box", "Woodenbox") };
			creation.obstacleInfo[i] = info;
		}
		GameObject points = Obj("ObstaclePoints", null, Vector3.zero);
		// Two starting points: one at x -1, z 40 and one at x 1, z 80.
		creation.twoInitPoints = new Transform[] { Obj("Point1", points, new Vector3(-1, 1, 40)).transform, Obj("Point2", points, new Vector3(1, 1, 80)).transform };
	}

	static GameObject Obstacle(string name, string tag)
	{
		GameObject obstacle = Box(name, null, Vector3.zero, new Vector3(1.5f, 2, 1.5f), tag, false);
		// Refers by name to the camera that Play creates.
		obstacle.AddComponent<ObstacleStatus>().objectToCheck = "Main Camera";
		return Prefab(obstacle);
	}
}
