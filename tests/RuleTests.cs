/*
 * Pins down the rules the jobs rest on, driving scenes the same way as JobTests and mostly reading
 * the captured log and PlayerPrefs. Several tests compare values across time steps or across runs,
 * resetting the engine inside the test where a fresh start is needed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on, beyond what the job tests take.
public class RuleTests : GameTest {

	[Fact]
	public void StartUpKeepsStoredValues () {
		PlayerPrefs.SetInt("qualityLevel", 4);
		PlayerPrefs.SetString("language", "spanish");
		PlayerPrefs.SetInt("expAmmount", 300);
		Scenes.Boot();
		Assert.Equal(4, QualitySettings.GetQualityLevel());
		Assert.Equal("spanish", language.currLanguage);
		Assert.Equal(300, PlayerPrefs.GetInt("expAmmount"));
		// grenadeLevel was never stored and must come back as 1 after boot.
		Assert.Equal(1, PlayerPrefs.GetInt("grenadeLevel"));
	}

	[Fact]
	public void FullVersionGate () {
		Load("SceneSelector");
		Click("Level3");
		Click("Buy");
		// Without TestSell the buy leaves no complete_adfree key, and the store's response is
		// logged.
		Assert.Contains("Purchased Responce: 1", Log);
		Assert.False(PlayerPrefs.HasKey("complete_adfree"));
		Click("Back");
		Click("Level3");
		Assert.Equal("GetFull", Application.loadedLevelName);

		// A product the store already owns is restored at start, and no ads are set up.
		Engine.Reset();
		Singletone<AndroidInAppPurchaseManager>.instance.TestOwn(GameBillingManagerExample.COMPLETE_ADFREE);
		Load("SceneSelector");
		Assert.True(PlayerPrefs.HasKey("complete_adfree"));
		// The log still holds the first boot's set-up line, so one count means the second boot set
		// up no ads.
		Assert.Equal(1, Count(Log, "Ads: set up"));
		Click("Level3");
		// With the product restored, Level3 stays on the scene selector and only sets the loader's
		// level name.
		Assert.Equal("SceneSelector", Application.loadedLevelName);
		Assert.Equal("Level3", Loader.LevelName);
	}

	[Fact]
	public void SummaryKeepsTheBestLevelLabelForOtherMaps () {
		Scenes.Boot();
		PlayerPrefs.SetInt("scene1MaxLevel", 7);
		Loader.LevelName = "Level5";
		Application.LoadLevel("summary");
		Engine.Frame();
		// The stored best is for scene1, not for the remembered Level5 map, so the best value
		// stays empty.
		Assert.Equal("", Text("GlobalLevelPoints"));
	}

	[Fact]
	public void UpgradeRefusedWhenExperienceIsShort () {
		PlayerPrefs.SetInt("expAmmount", 99);
		Load("upgrades");
		Click("grenade");
		// The tap still plays its sound once, while level and experience stay as they were.
		Assert.Equal(1, Find("grenade").GetComponent<AudioSource>().plays);
		Assert.Equal(99, PlayerPrefs.GetInt("expAmmount"));
		Assert.Equal(1, PlayerPrefs.GetInt("grenadeLevel"));
	}

	[Fact]
	public void NoAdsOnceAdFree () {
		PlayerPrefs.SetInt("complete_adfree", 1);
		Scenes.Boot();
		Find("Ads").SendMessage("showBanner");
		Find("Ads").SendMessage("showBanner");
		Find("Ads").SendMessage("showBanner");
		Assert.DoesNotContain("Ads: set up", Log);
		Assert.DoesNotContain("shown", Log);
	}

	[Fact]
	public void ZombieHeadShotPaysOnceAndKills () {
		Load("Level1");
		GameObject zombie = Find("Zombie");
		zombie.SendMessage("HeadShot");
		zombie.SendMessage("ApplyDamage", 1f);
		zombie.SendMessage("ApplyDamage", 1f);
		Engine.Frame();
		Assert.Null(Find("Zombie"));
		Assert.NotNull(Find("DeadZombieHead(Clone)"));
		// A head shot then two small hits must kill once: one addMoney, for 10, and the head-shot
		// body.
		Assert.Equal(1, Count(Log, "addMoney"));
		Assert.Contains("addMoney has no receiver! (object ScoreManager, value 10)", Log);
		Assert.Contains("addHeadshot", Log);
	}

	[Fact]
	public void ZombieAttackMissesAPlayerWhoSteppedBack () {
		Load("Level1");
		AudioSource sound = Find("Zombie").GetComponent<AudioSource>();
		// Steps frame by frame, at most 150 frames, until the attack sound plays; then the player
		// moves to z -50 before the hit can land.
		for (int i = 0; i < 150 && sound.plays == 0; i++) {
			Engine.Frame();
		}
		Assert.Equal(1, sound.plays);
		Find("Player").transform.position = new Vector3(0, 0, -50);
		Engine.Run(1f);
		Assert.DoesNotContain("PlayerDamage", Log);
	}

	[Fact]
	public void ZombieRunsAfterTenSecondsAtMostMaxSpeed () {
		Load("Level1");
		ZombiAI zombie = Find("Zombie").GetComponent<ZombiAI>();
		zombie.speed = 5;
		zombie.SendMessage("setLevel", 30);
		Engine.Run(9.8f);
		// Speed 5 holds at 9.8 seconds and reads 6 at 10.2.
		Assert.Equal(5f, zombie.speed);
		Engine.Run(0.4f);
		Assert.Equal(6f, zombie.speed);
	}

	[Fact]
	public void BasketPaysOncePerFiveSecondsByLevel () {
		Load("Level5");
		Ugs.Client.SignIn();
		Find("EnemySpawner").SendMessage("StartTrigger", 1);
		Engine.Frame();
		var basket = Find("Basket").GetComponent<basketPointsController>();
		Collider zombie = Find("BasketZombie(Clone)").GetComponent<Collider>();
		basket.SendMessage("OnTriggerEnter", zombie);
		basket.SendMessage("OnTriggerEnter", zombie);
		// Two entries in a row pay once, and the signed-in player unlocks one achievement.
		Assert.Equal(1, Count(Log, "addMoney"));
		Assert.Single(Ugs.Game.Unlocked);
		Engine.Run(5f);
		basket.level = 2;
		basket.SendMessage("OnTriggerEnter", zombie);
		// After the five-second wait, a level 2 basket pays 2 money and 1 projectile, against 3
		// and 2 at the start, and unlocks nothing new.
		Assert.Contains("(object ScoreManager, value 2)", Log);
		Assert.Contains("(object RPG, value 1)", Log);
		Assert.Single(Ugs.Game.Unlocked);
	}

	[Fact]
	public void BasketSpawnerWrapsAfterTenPointsAndUsesEveryMaterial () {
		Load("Level5");
		var spawner = Find("EnemySpawner").GetComponent<enemySpawnerBasket>();
		for (int i = 0; i < 40; i++) {
			spawner.Spawn();
		}
		Engine.Frame();
		var zombies = Engine.Objects.Where(g => g.name == "BasketZombie(Clone)").ToList();
		// Index 10, the eleventh zombie, is back at z 20, so the places wrap after ten; forty
		// spawns show two materials.
		Assert.Equal(20f, zombies[10].transform.position.z);
		Assert.Equal(2, zombies.Select(z => z.GetComponent<ZombiAIBasketGame>().rendererObject.renderer.material.name).Distinct().Count());
	}

	[Fact]
	public void DeadBodyGoesOnlyBehindTheCameraAndFarAway () {
		Load("Level4");
		GameObject original = Find("RainZombie");
		float[] places = { -20, -5, 20 };
		var bodies = places.Select(z => (GameObject)Object.Instantiate(original, new Vector3(0, 0, z), Quaternion.identity)).ToList();
		Engine.Frame();
		bodies.ForEach(b => b.SendMessage("ApplyDamage", 500f));
		Engine.Run(29f);
		// Uses the stub's bool conversion, which turns false once an object is destroyed: all
		// three bodies last 29 seconds, and by 31 only the one at z -20 is gone.
		Assert.True(bodies.All(b => b));
		Engine.Run(2f);
		Assert.Equal(new[] { false, true, true }, bodies.Select(b => (bool)b));
	}

	[Fact]
	public void AimSwayNarrowsWithEachLevel () {
		float[] sway = new[] { 1, 6, 12 }.Select(level => {
			// Each level gets its own fresh engine and stored steady-hand level, and the widest
			// camera x over 60 frames is kept.
			Engine.Reset();
			PlayerPrefs.SetInt("steadyHandLevel", level);
			Load("Level1");
			return Enumerable.Range(0, 60).Max(i => {
				Engine.Frame();
				return System.Math.Abs(Find("Main Camera").transform.localPosition.x);
			});
		}).ToArray();
		Assert.True(sway[0] > sway[1] && sway[1] > 0);
		// Level 1 sways more than level 6, which still sways; level 12 holds still.
		Assert.Equal(0f, sway[2]);
	}
}
