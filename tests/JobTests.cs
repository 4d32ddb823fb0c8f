/*
 * Walks each job through the stubbed engine as a player would: boot or load a scene, tap objects
 * by name, send the scripts' messages and let time pass with Engine.Frame or Engine.Run, then read
 * back the loaded level, PlayerPrefs, label texts, alphas and the captured log. A message that
 * reaches no script makes the stub log a "has no receiver" line with the object and the value, so
 * those lines show what the game sent and with which number.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of shared/DESIGN.md, through the host's scenes.
public class JobTests : GameTest {

	[Fact]
	public void StartUpWritesDefaultsAndOpensTheMenu () {
		Scenes.Boot();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal("english", PlayerPrefs.GetString("language"));
		Assert.Equal(1, PlayerPrefs.GetInt("steadyHandLevel"));
		Assert.True(PlayerPrefs.HasKey("GlobalTotalPoints"));
		// The stub's quality field starts at 3, so reading 1 shows that boot set the level itself.
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Assert.Equal(30, Application.targetFrameRate);
	}

	[Fact]
	public void NavigationButtonsLoadTheirScenes () {
		Scenes.Boot();
		Loader.LevelName = "Level2";
		Click("Play");
		Assert.Equal("SceneSelector", Application.loadedLevelName);
		// Play clears the remembered level name, and whether a name is set decides where Back on
		// the upgrades screen leads.
		Assert.Equal("", Loader.LevelName);
		Click("Upgrades");
		Click("Back");
		Assert.Equal("SceneSelector", Application.loadedLevelName);
		// With Level1 remembered, the same two taps end on the summary instead of the scene
		// selector.
		Loader.LevelName = "Level1";
		Click("Upgrades");
		Click("Back");
		Assert.Equal("summary", Application.loadedLevelName);
		Click("Back");
		Click("Back");
		Click("Exit");
		// The stub's Application.Quit only logs and raises Engine.QuitAsked, so the flag is the
		// proof that Exit worked.
		Assert.True(Engine.QuitAsked);
	}

	[Fact]
	public void LevelLoadsThroughTheTipScreen () {
		Load("SceneSelector");
		Click("Level3");
		Assert.Equal("GetFull", Application.loadedLevelName);
		Click("Back");
		Click("Level1");
		// Any of the four loading strings passes, since the tip shown can differ from run to run.
		Assert.Contains(Find("LoadingObject").GetComponent<GUIText>().text, new[] { 0, 1, 2, 3 }.Select(i => language.getString("loadingstr" + i)));
		Assert.True(Loader.guiTexture.enabled);
		// By 2.1 seconds the tip screen must have handed over to the level.
		Engine.Run(2.1f);
		Assert.Equal("Level1", Application.loadedLevelName);
		Find("LoadingObject").SendMessage("LoadEnded");
		Assert.False(Loader.guiTexture.enabled);
		// StopMusic went to an object with no receiver, and the stub's logged miss is the trace of
		// it.
		Assert.Contains("StopMusic has no receiver", Log);
		Find("LoadingObject").SendMessage("loadLevelCurrent");
		Engine.Run(2.1f);
		Assert.Equal("Level1", Application.loadedLevelName);
		Find("LoadingObject").SendMessage("loadLevelA", "Level5");
		Engine.Run(0.1f);
		Assert.Equal("Level5", Application.loadedLevelName);
		Assert.True(Loader.async.isDone);
		// The async load must finish within a tenth of a second; the stub's GUI.Box only records
		// its text, so lastBox is the last progress label drawn.
		Assert.Equal("100%", GUI.lastBox);
	}

	[Fact]
	public void SceneSelectorLabelsFollowTheLanguage () {
		Scenes.Boot();
		language.setLanguage("spanish");
		Click("Play");
		Assert.Equal("Volver", Text("BackTitle"));
		Assert.Equal("Mejoras", Text("UpgradesTitle"));
		Assert.Equal("Elige mapa", Text("SummaryTitle"));
	}

	[Fact]
	public void SummaryShowsTheRoundPointsAndTheMapBest () {
		Scenes.Boot();
		PlayerPrefs.SetInt("lastKills", 3);
		PlayerPrefs.SetInt("lastHeadShots", 2);
		PlayerPrefs.SetInt("lastLevel", 4);
		PlayerPrefs.SetInt("scene2MaxLevel", 7);
		Loader.LevelName = "Level2";
		// The scene change waits for the end of a frame, hence the Frame call.
		Find("LoadingObject").SendMessage("loadLevelS", "summary");
		Engine.Frame();
		// The expected numbers give 3 kills 15, 2 head shots 4 and level 4 a 20, so the total is
		// 15 + 4 + 20 = 39.
		Assert.Equal("+15", Text("KillsPoints"));
		Assert.Equal("+4", Text("HeadShotsPoints"));
		Assert.Equal("+20", Text("LevelPoints"));
		Assert.Equal("+39", Text("TotalPoints"));
		// The best of 7 shows because the key's scene2 matches the remembered Level2.
		Assert.Equal("7", Text("GlobalLevelPoints"));
		Assert.Equal("Best level", Text("GlobalLevelTitle"));
	}

	[Fact]
	public void UpgradeSpendsExperience () {
		PlayerPrefs.SetInt("expAmmount", 250);
		Load("upgrades");
		Click("steadyHand");
		// Going from level 1 to 2 costs 100 of the 250, and the next step is then shown as costing
		// 200.
		Assert.Equal(2, PlayerPrefs.GetInt("steadyHandLevel"));
		Assert.Equal(150, PlayerPrefs.GetInt("expAmmount"));
		Assert.Equal("150", Text("TotalEXP"));
		Assert.Equal("2", Text("steadyHandLevel"));
		Assert.Equal("200", Text("steadyHandCost"));
	}

	[Fact]
	public void LanguageOptionRelabelsAndDims () {
		Load("Options");
		Click("Spanish");
		// The second tap on the already chosen option must not play the sound again: two taps, one
		// play.
		Click("Spanish");
		Assert.Equal("spanish", PlayerPrefs.GetString("language"));
		Assert.Equal("Opciones", Text("OptionsTitle"));
		Assert.Equal(1f, Alpha("Spanish"));
		Assert.Equal(0.5f, Alpha("English"));
		Assert.Equal(1, Find("Spanish").GetComponent<AudioSource>().plays);
	}

	[Fact]
	public void QualityOptionAppliesAndSaves () {
		Load("Options");
		Click("Quality2");
		Click("Quality2");
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Assert.Equal(2, PlayerPrefs.GetInt("qualityLevel"));
		Assert.Equal(1f, Alpha("Quality2"));
		Assert.Equal(0.5f, Alpha("Quality1"));
		Assert.Equal(1, Find("Quality2").GetComponent<AudioSource>().plays);
	}

	[Fact]
	public void PlayGamesButtons () {
		Scenes.Boot();
		Engine.Frame();
		Assert.Equal("login", Find("Login").renderer.material.name);
		Click("Login");
		// A frame passes so the login button can swap to the signed-in material.
		Engine.Frame();
		Assert.True(Ugs.Client.IsConnected);
		Assert.Equal("logout", Find("Login").renderer.material.name);
		Click("Ranking");
		Click("Achievements");
		Assert.Contains("leaderboards shown", Log);
		Assert.Contains("achievements shown", Log);
		Click("Login");
		Assert.False(Ugs.Client.IsConnected);
	}

	[Fact]
	public void PurchaseUnlocksTheFullGameAndConsumes () {
		Load("GetFull");
		// Readies the product so the Buy tap completes; without it, as RuleTests shows, the game
		// stays locked.
		Singletone<AndroidInAppPurchaseManager>.instance.TestSell(GameBillingManagerExample.COMPLETE_ADFREE);
		Click("Buy");
		Assert.True(PlayerPrefs.HasKey("complete_adfree"));
		Click("Back");
		Click("Level3");
		Assert.Equal("Level3", Loader.LevelName);
		GameBillingManagerExample.consume(GameBillingManagerExample.COMPLETE_ADFREE);
		Assert.Contains("Cousume Responce: 0", Log);
	}

	[Fact]
	public void AdsShowBannerBannerInterstitial () {
		Scenes.Boot();
		for (int i = 0; i < 3; i++) {
			Find("Ads").SendMessage("showBanner");
		}
		// Three requests give two banners and one interstitial.
		Assert.Equal(2, Count(Log, "banner shown"));
		Assert.Equal(1, Count(Log, "interstitial shown"));
	}

	[Fact]
	public void ZombieWalksUpAndAttacks () {
		Load("Level1");
		Engine.Run(3f);
		GameObject zombie = Find("Zombie");
		// After three seconds the zombie has closed to between 2 and 3 on z and is attacking.
		Assert.InRange(zombie.transform.position.z, 2f, 3f);
		Assert.Equal("attack", zombie.GetComponent<Animation>().playing);
		Assert.Equal("attack", zombie.GetComponent<AudioSource>().played);
		// The Player here carries no script for PlayerDamage, so the logged miss shows the blow
		// was sent.
		Assert.Contains("PlayerDamage has no receiver! (object Player", Log);
	}

	[Fact]
	public void RainZombieAttacksAndDiesWhereItStands () {
		Load("Level4");
		GameObject zombie = Find("RainZombie");
		zombie.SendMessage("DoAttack");
		Engine.Run(0.7f);
		// The attack lands within 0.7 seconds with 5 damage, read from the value in the logged
		// miss.
		Assert.Contains("PlayerDamage has no receiver! (object Player, value 5)", Log);
		Assert.Equal(1, zombie.GetComponent<AudioSource>().plays);
		zombie.SendMessage("ApplyDamage", 200f);
		Engine.Frame();
		Assert.True(zombie.GetComponent<ZombiAIRain>().dead);
		Assert.Equal("dead", zombie.GetComponent<Animation>().playing);
		Assert.Contains("addMoney has no receiver! (object ScoreManager, value 5)", Log);
	}

	[Fact]
	public void BasketPaysForAZombieAndTheNextOneSpawns () {
		Load("Level5");
		Find("EnemySpawner").SendMessage("StartTrigger", 1);
		Engine.Frame();
		GameObject zombie = Find("BasketZombie(Clone)");
		// The first basket zombie stands at z 20; after it dies, the next one is placed one
		// further on, at 21.
		Assert.Equal(20f, zombie.transform.position.z);
		Find("Basket").SendMessage("OnTriggerEnter", zombie.GetComponent<Collider>());
		Assert.Contains("addMoney has no receiver! (object ScoreManager, value 3)", Log);
		Assert.Contains("addProjectiles has no receiver! (object RPG, value 2)", Log);
		// GameTest signs the player out, so no achievement unlocks; RuleTests signs in to see one.
		Assert.Empty(Ugs.Game.Unlocked);
		zombie.SendMessage("ApplyDamage", 500f);
		Engine.Frame();
		Assert.Equal(21f, Find("BasketZombie(Clone)").transform.position.z);
		Assert.Equal(2, Find("Basket").GetComponent<basketPointsController>().level);
	}

	[Fact]
	public void AimSways () {
		Load("Level1");
		Engine.Run(1f);
		Assert.NotEqual(0f, Find("Main Camera").transform.localPosition.x);
	}

	[Fact]
	public void DeadBodyGoesAfterFifteenSeconds () {
		Load("Level1");
		Find("Zombie").SendMessage("ApplyDamage", 200f);
		Engine.Frame();
		Assert.NotNull(Find("DeadZombie(Clone)"));
		// 14.8 seconds keeps the body and 15.2 removes it, bracketing a fifteen-second wait.
		Engine.Run(14.8f);
		Assert.NotNull(Find("DeadZombie(Clone)"));
		Engine.Run(0.4f);
		Assert.Null(Find("DeadZombie(Clone)"));
	}

	[Fact]
	public void MenuStartsTheMusic () {
		Load("Options");
		Time.timeScale = 0;
		AudioListener.pause = true;
		Click("Back");
		// Back from Options must undo a pause: time runs at full speed again and audio resumes.
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.Contains("StartMusic has no receiver! (object MusicControl", Log);
	}
}
