// The engine's part for the game's scenes: with no Unity here, each scene's objects are built
// from the game's own classes under the names the scripts load and look up. Art is a blank
// placeholder: materials, textures and sounds are names only.
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds each scene's objects for Engine.Scenes. Engine.EndFrame runs a builder only after
/// destroying every object whose root is not kept, and then calls StartNew, so what a builder makes
/// gets Awake and Start in that same frame.
/// </summary>
public static class Scenes {
	// Registers the scenes, loads Splash and runs frames until the main menu is up.
	public static void Boot () {
		Engine.Scenes["Splash"] = () => Add<loadGame>("loadGame");
		Engine.Scenes["SceneStart"] = SceneStart;
		Engine.Scenes["MainMenu"] = MainMenu;
		Engine.Scenes["SceneSelector"] = SceneSelector;
		Engine.Scenes["GetFull"] = () => {
			Add<purchaseButton>("Buy");
			Back("Back", "SceneSelector");
		};
		Engine.Scenes["loadingLevel"] = () => Add<loadStarter>("loadStarter");
		// The lambdas never read i, so Level1 to Level3 build the same scene. Reading i inside
		// them would give 4 for all three, because the closures share the one loop variable.
		for (int i = 1; i <= 3; i++) {
			Engine.Scenes["Level" + i] = () => {
				Level();
				Zombie();
			};
		}
		Engine.Scenes["Level4"] = () => {
			Level();
			// The rain zombie stands at z = 2, while the standard zombie in Zombie() stands at z =
			// 10.
			ZombiAIRain rain = Zombie<ZombiAIRain>("RainZombie", 2);
			rain.deadAnim = "dead";
			rain.attack = new AudioClip { name = "attack" };
		};
		Engine.Scenes["Level5"] = Basket;
		Engine.Scenes["summary"] = () => {
			Add<SummaryMasterController>("MasterController");
			Labels("TotalEXP SummaryTitle BackTitle UpgradesTitle PlayAgainTitle ActionDetailsTitle GlobalDetailsTitle KillsTitle HeadShotsTitle LevelTitle TotalTitle " +
				"GlobalKillsTitle GlobalHeadShotsTitle GlobalLevelTitle GlobalTotalTitle KillsValue KillsPoints HeadShotsValue HeadShotsPoints LevelValue LevelPoints " +
				"TotalPoints GlobalKillsPoints GlobalHeadShotsPoints GlobalLevelPoints GlobalTotalPoints");
			Back("Upgrades", "upgrades");
			Back("Back", "SceneSelector");
		};
		Engine.Scenes["upgrades"] = () => {
			Add<upgradesMasterController>("MasterController");
			Labels("TotalEXP UpgradesTitle BackTitle");
			// Each upgrade type gets a button and the labels TYPELevel and TYPECost.
			// upgradesMasterController.updateTexts finds them by exactly these names, so the two
			// lists must stay in step.
			foreach (string type in upgradesMasterController.types) {
				Button<UpgradeButton>(type).upgradeType = type;
				Labels(type + "Level " + type + "Cost");
			}
			Add<upgradesBackButton>("Back");
		};
		Engine.Scenes["Options"] = () => {
			Add<OptionsMasterController>("MasterController");
			Labels("OptionsTitle LanguageTitle QualityTitle BackTitle");
			Button<setLanguage>("English").Language = "english";
			Button<setLanguage>("Spanish").Language = "spanish";
			// These make three buttons, Quality0 to Quality2. OptionsMasterController leaves full
			// alpha only on the button whose Quality equals QualitySettings.GetQualityLevel().
			for (int q = 0; q < 3; q++) {
				Button<setQuality>("Quality" + q).Quality = q;
			}
			Back("Back", "MainMenu");
		};

		Application.LoadLevel("Splash");
		// The switch to a new scene happens at the end of a frame, so frames must run. This loop
		// runs at most 100 frames, which is about 3.3 seconds of game time at 1/30 s each. If
		// MainMenu has not come up by then, the host goes on with whatever scene is loaded.
		for (int i = 0; i < 100 && Application.loadedLevelName != "MainMenu"; i++) {
			Engine.Frame();
		}
	}

	static void SceneStart () {
		loadingScript loading = Add<loadingScript>("LoadingObject");
		loading.loadingTexture = new Texture { name = "loading" };
		loading.LevelName = "";
		loading.gameObject.AddComponent<GUIText>();
		Add<admobController>("Ads").timesForIntersticial = 3;
		// The game's music player keeps itself across scenes.
		Object.DontDestroyOnLoad(Add<AudioSource>("MusicControl"));
		Add<gotomainmenu>("gotomainmenu");
	}

	static void MainMenu () {
		Add<StartMusic>("StartMusic");
		Back("Play", "SceneSelector");
		Back("Options", "Options");
		Back("Upgrades", "upgrades");
		Add<rankingButton>("Ranking");
		Add<achievementButton>("Achievements");
		loginController login = Add<loginController>("Login");
		login.gameObject.AddComponent<Renderer>();
		login.loginMaterial = new Material { name = "login" };
		login.logoutMaterial = new Material { name = "logout" };
		Add<exitButton>("Exit");
	}

	static void SceneSelector () {
		Add<SceneSelectorMasterController>("MasterController").gameObject.AddComponent<sceneSelectorConfigure>();
		Labels("BackTitle UpgradesTitle SummaryTitle");
		for (int i = 1; i <= 5; i++) {
			buttonScene button = Add<buttonScene>("Level" + i);
			button.SceneToLoad = "Level" + i;
			// Only Level3 is marked as needing the full game.
			button.requireFull = i == 3;
		}
		Back("Back", "MainMenu");
		Back("Upgrades", "upgrades");
	}

	static void Level () {
		// The tags let the game's scripts find the player, score manager and spawner by tag rather
		// than by name.
		Obj("Player", 0, "Player");
		Add<steadyHand>("Main Camera").gameObject.tag = "MainCamera";
		Obj("ScoreManager", 0, "ScoreManager");
		Obj("EnemySpawner", 0, "EnemySpawner");
	}

	static void Zombie () {
		ZombiAI zombie = Zombie<ZombiAI>("Zombie", 10);
		zombie.canRun = true;
		zombie.moneyHeadshot = 5;
		zombie.walkAnim = "walk";
		zombie.runAnim = "run";
		zombie.attackAnim = "attack";
		zombie.hitAnim = "hit";
		zombie.deadAnim = "dead";
		zombie.attack = new AudioClip { name = "attack" };
		zombie.deadReplacement = Corpse("DeadZombie");
		zombie.deadReplacementHead = Corpse("DeadZombieHead");
	}

	static void Basket () {
		Obj("ScoreManager", 0, "ScoreManager");
		Obj("Main Camera", 0, "MainCamera");
		basketPointsController basket = Add<basketPointsController>("Basket");
		basket.gameObject.tag = "BasketController";
		// The basket's collider is a trigger, so it reports contacts rather than blocking.
		basket.gameObject.AddComponent<Collider>().isTrigger = true;
		basket.gameObject.AddComponent<AudioSource>();
		basket.RPGWeapon = Obj("RPG");
		enemySpawnerBasket spawner = Add<enemySpawnerBasket>("EnemySpawner");
		spawner.gameObject.tag = "EnemySpawner";
		// This makes ten spawn points in a row along z. For example, i = 3 gives SpawnPoint3 at z
		// = 23.
		spawner.spawnersAll = Enumerable.Range(0, 10).Select(i => Obj("SpawnPoint" + i, 20 + i)).ToArray();
		ZombiAIBasketGame zombie = Zombie<ZombiAIBasketGame>("BasketZombie", 0);
		zombie.deadReplacement = Corpse("DeadZombie");
		zombie.deadReplacementHead = Corpse("DeadZombieHead");
		// The zombie is built in the scene and then taken out by Prefab. The spawner copies it
		// with Instantiate, and the original, being out of Engine.Objects, gets no Update.
		spawner.enemyPrefab = Engine.Prefab(zombie.gameObject);
	}

	// What the three kinds of zombie share: body, sound, animation, two materials, rewards.
	static T Zombie<T> (string name, float z) where T : MonoBehaviour {
		GameObject go = Obj(name, 0, "Enemy");
		go.AddComponent<Collider>();
		go.AddComponent<CharacterController>();
		go.AddComponent<AudioSource>();
		// The object is dynamic so that the shared fields below can be set by name on any of the
		// three AI classes. A field a class lacks fails only at run time, with a binder exception.
		dynamic ai = go.AddComponent<T>();
		GameObject body = Obj("Body");
		// The Body child carries the Renderer, and rendererObject points the AI at it for its two
		// materials.
		body.transform.parent = go.transform;
		body.AddComponent<Renderer>();
		ai.anim = go.AddComponent<Animation>();
		ai.rendererObject = body;
		ai.materials = new[] { new Material { name = "zombie" }, new Material { name = "zombie2" } };
		ai.maximumHP = 100f;
		ai.points = 10;
		ai.money = 5;
		ai.idleAnim = "idle";
		go.transform.position = new Vector3(0, 0, z);
		return (T)ai;
	}

	/// <summary>
	/// The corpse is a Rigidbody with destroyAfter2, kept out of the scene as a prefab so it can be
	/// copied when a zombie dies.
	/// </summary>
	static Rigidbody Corpse (string name) {
		Rigidbody body = Add<Rigidbody>(name);
		body.gameObject.AddComponent<destroyAfter2>();
		return Engine.Prefab(body);
	}

	static GameObject Obj (string name, float z = 0, string tag = "Untagged") {
		var go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(0, 0, z);
		return go;
	}

	static T Add<T> (string name) where T : Component {
		return Obj(name).AddComponent<T>();
	}

	// A button with a sound and its own material, to be dimmed when not in use.
	static T Button<T> (string name) where T : Component {
		T button = Add<T>(name);
		button.gameObject.AddComponent<AudioSource>();
		// The material is named after the button. setAlpha changes this material's colour, and
		// Show prints "(dimmed)" when its alpha is below 1.
		button.gameObject.AddComponent<Renderer>().material = new Material { name = name };
		return button;
	}

	static void Back (string name, string level) {
		Add<backButton>(name).levelToLoad = level;
	}

	static void Labels (string names) {
		// The string is split on single spaces, and each name becomes an object holding only an
		// empty TextMesh.
		foreach (string name in names.Split(' ')) {
			Add<TextMesh>(name);
		}
	}
}
