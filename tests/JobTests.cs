// One test a job of shared/JOBS.md, from the scenes that the start builds.
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Game;
using Object = UnityEngine.Object;

/// <summary>
/// Each test begins with Game.Start, which clears the saved prefs, seeds Random with 7 and loads
/// GamePlay. It then presses UI handlers by name, lets game time run with Wait, WaitFor or
/// Engine.Frame, and checks labels, GameData, PlayerPrefs and the captured console log. The tests
/// share the engine's static state and one prefs file, so they only hold when run one at a time, as
/// the assembly attribute in Game sets.
/// </summary>
public class JobTests {
	[Fact]
	public void Boot_LoadsGamePlayTwoSecondsAfterPreload() {
		Start();
		// Loading Preload replaces the GamePlay scene that Start built, so no UIManager is found
		// until GamePlay comes back; 1.9 seconds and then 0.2 more place that near the two-second
		// mark.
		Engine.LoadScene("Preload");
		Engine.Run(1.9f);
		Assert.Null(UI);
		Engine.Run(0.2f);
		Assert.NotNull(UI);
		Assert.Contains("Loading\n", Log.ToString());
		Assert.Contains("Loading complete", Log.ToString());
	}

	[Fact]
	public void MainMenu_ComesUpFromConfigAndSavedProfile() {
		Start();
		// The prefs are written before the reload so the menu that OnGotoMainMenu brings up reads
		// 5 coins and 2500 exp, and the config registered after Start only takes effect in that
		// new load.
		PlayerPrefs.SetInt("coins", 5);
		PlayerPrefs.SetInt("playerExp", 2500);
		Scenes.Register(Config);
		Press("OnGotoMainMenu");
		Wait(0.1f);
		Assert.True(GameCenterManager.IsInitialized);
		Assert.Equal(Scenes.LeaderboardId, GlobalVals.GC_LB);
		Assert.True(UIManager.IsEnableReviewReward);
		Assert.Contains("Enable Reward True", Log.ToString());
		Assert.True(Advertisement.isInitialized);
		AudioSource music = MusicController.get.GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Assert.Same(MusicController.get.clips[0], music.clip);
		Assert.Equal("5", UI.lblMainCoin.text);
		Assert.Equal("Level 2", UI.lblMainLevel.text);
		// The 3 is the decimal precision, so small float error in the fill amount still passes.
		Assert.Equal(0.5f, UI.spMainExp.fillAmount, 3);
		Assert.True(Shown(UI.CTMainMenu));
	}

	[Fact]
	public void Settings_ToggleAndAreSaved() {
		UIManager ui = Start();
		// One press each must turn sound, music and blood off, and a second press on sound turns
		// it back on.
		Press("OnSetting", "OnSetSound", "OnSetMusic", "OnSetBlood");
		Assert.True(Shown(ui.CTSetting));
		Assert.Equal(new[] { "NO", "NO", "NO" }, new[] { ui.lblSound.text, ui.lblMusic.text, ui.lblBlood.text });
		Assert.Equal(0, NGUITools.soundVolume);
		Assert.True(MusicController.get.mute);
		Press("OnMainMenu", "OnGotoMainMenu");
		// The reload builds a new UIManager, so the reference is fetched again; its labels must
		// read the saved settings back.
		ui = UI;
		Assert.Equal(new[] { "NO", "NO", "NO" }, new[] { ui.lblSound.text, ui.lblMusic.text, ui.lblBlood.text });
		Assert.False(Data.Game_Setting.bBlood);
		Press("OnSetting", "OnSetSound");
		Assert.Equal("YES", ui.lblSound.text);
		Assert.Equal(1, NGUITools.soundVolume);
	}

	[Fact]
	public void ShopTabs_ShowExactlyOne() {
		UIManager ui = Start();
		Press("OnShop");
		Assert.True(Shown(ui.CTShop));
		GameObject[] tabs = { ui.Shop_Coins, ui.Shop_Revives, ui.Shop_Items, ui.Shop_Upgrades };
		// Opening the shop must already show exactly one tab, before any tab handler is pressed.
		Assert.Single(tabs, Shown);
		string[] handlers = { "OnShop_Coin", "OnShop_Revives", "OnShop_Items", "OnShop_Upgrades" };
		for (int i = 0; i < tabs.Length; i++) {
			Press(handlers[i]);
			// Assert.Single returns the one shown tab, which must be the tab whose handler was
			// just pressed.
			Assert.Same(tabs[i], Assert.Single(tabs, Shown));
		}
	}

	[Fact]
	public void BuyItems_TakePriceAndAddOne() {
		UIManager ui = Start();
		Press("OnBuyGrenade", "OnBuyRocket");
		// From 1000 coins a grenade costs 200 and a rocket 400, leaving 400, and each stock goes
		// from two to three.
		Assert.Equal(1000 - 200 - 400, Data.coins);
		Assert.Equal((3, 3), (Data.grenade, Data.rocket));
		Assert.Equal(("400", "3", "3"), (ui.lblMainCoin.text, ui.lblGrenade.text, ui.lblRocket.text));
		Assert.Equal(3, PlayerPrefs.GetInt("grenade"));
	}

	[Fact]
	public void Upgrades_RaiseLevelPriceAndTheirEffects() {
		UIManager ui = Start();
		Data.coins = 10000;
		Press("OnUpgradeLife", "OnUpgradeShield", "OnUpgradeRocket", "OnUpgradeGrenade");
		// The four first upgrades together cost exactly the 10000 given.
		Assert.Equal(0, Data.coins);
		Assert.Equal(new[] { 2, 2, 2, 2 }, new[] { Data.levelLife, Data.levelShield, Data.levelRocket, Data.levelGrenade });
		Assert.Equal(("lv.2", "5000"), (ui.lblLifeLevel.text, ui.lblPriceLifeLevel.text));
		Press("OnGotoMainMenu", "OnPlay");
		Assert.Equal(200, Player.hp);
		Player.ApplyDamage(10);
		// The same 10 damage costs only 8 hp after the shield upgrade, 200 to 192.
		Assert.Equal(192, Player.hp);
		Press("OnShootRocket");
		Assert.All(Object.FindObjectsOfType<Missile>(), m => Assert.Equal(250, m.damage));
	}

	[Fact]
	public void InAppPurchases_UnpaidGrantNothing() {
		UIManager ui = Start();
		string[] buttons = { "OnBuyCoinTiny", "OnBuyCoinSmall", "OnBuyCoinNormal", "OnBuyCoinBig", "OnBuyCoinHuge",
			"OnBuyAdreS", "OnBuyAdreM", "OnBuyAdreL", "OnBuyAdreXL", "OnRemoveAds", "OnUnlockAll", "OnGotoProduct", "OnRestorePurchase" };
		Press(buttons);
		// Split gives one piece more than there are matches, so this counts twelve not-paid lines
		// for the thirteen presses.
		Assert.Equal(12, Log.ToString().Split("not paid").Length - 1);
		Assert.Equal((1000, 1, false, false), (Data.coins, Data.adrenalines, Data.removeAds, Data.unlockAll));
		Assert.False(Data.Game_Player.Skin[1].unlock);
		Assert.Equal("1000", ui.lblMainCoin.text);
	}

	[Fact]
	public void PlayerScreen_BrowsesBuysAndPutsBack() {
		UIManager ui = Start();
		Press("OnPlayer", "OnNextSkin", "OnNextWeapon");
		Assert.True(Shown(ui.CTPlayer));
		// With 1000 coins the second skin and weapon are shown as buyable previews, and only the
		// previewed skin model is active.
		Assert.Equal(("Soldier", "Price : 5000", "Buy"), (ui.lblNameSkin.text, ui.lblPriceSkin.text, ui.lblBuySkin.text));
		Assert.Equal(("Rifle", "Price : 8000", "Buy"), (ui.lblNameWeapon.text, ui.lblPriceWeapon.text, ui.lblBuyWeapon.text));
		Assert.Equal(new[] { 0.7f, 0.6f, 0.5f, 0.5f }, new[] { ui.spAttSpeed.fillAmount, ui.spMag.fillAmount, ui.spReloadSpeed.fillAmount, ui.spDamage.fillAmount });
		Assert.Equal(new[] { false, true, false }, Player.skins.Select(s => s.activeSelf));
		Assert.Same(Player.weapons[1], WeaponLauncher.get);

		// 5000 is more than the 1000 coins, so buying opens the coin tab and the worn skin stays
		// 0.
		Press("OnBuySkin");
		Assert.True(Shown(ui.Shop_Coins));
		Assert.Equal(0, Data.Game_Player.Skin_Cur);

		// 9000 covers the 8000 rifle and leaves 1000; the rifle is browsed to again after
		// reopening the screen.
		Data.coins = 9000;
		Press("OnPlayer", "OnNextWeapon", "OnBuyWeapon");
		Assert.Equal(("Owned", 1000), (ui.lblBuyWeapon.text, Data.coins));
		// Leaving puts the unbought skin back to 0 but keeps the bought weapon 1.
		Press("OnPrevSkin", "OnMainMenu");
		Assert.Equal((0, 1), (Data.Game_Player.Skin_Cur, Data.Game_Player.Weapon_Cur));
		Assert.True(Player.skins[0].activeSelf);
	}

	[Fact]
	public void Play_RunsAndZombiesComeInThreeLanes() {
		UIManager ui = Start();
		Press("OnPlay");
		Assert.False(Shown(ui.UIMainMenu));
		Assert.True(Shown(ui.CTGamePlay));
		Assert.Equal(10, Player.speed);
		Assert.True(Player.transform.GetChild(0).GetComponent<Animator>().GetBool("Run"));
		// Pairs of action and whether the zombie is beyond z 20, gathered every frame until one
		// attacks within 20; far zombies must walk, near ones run, and none runs while far.
		var seen = new System.Collections.Generic.HashSet<(ZombieInfo.eTypeAction, bool)>();
		WaitFor(() => {
			foreach (ZombieInfo z in Zombies) {
				Assert.Contains(z.transform.position.x, new[] { -2.5f, 0f, 2.5f });
				seen.Add((z.typeAction, z.transform.position.z > 20));
			}
			return seen.Contains((ZombieInfo.eTypeAction.Attack, false));
		});
		Assert.Contains((ZombieInfo.eTypeAction.Walk, true), seen);
		Assert.Contains((ZombieInfo.eTypeAction.Run, false), seen);
		Assert.DoesNotContain((ZombieInfo.eTypeAction.Run, true), seen);
	}

	[Fact]
	public void Shoot_KillsAZombieForCoinsAndScore() {
		Start();
		Press("OnPlay");
		// A zombie between z 10 and 18 is taken as the target; Tap projects a point one unit above
		// its feet through the main camera.
		ZombieInfo zombie = Nearing(18);
		Tap(zombie);
		Wait(0.5f);
		Assert.InRange(zombie.hp, 0, 3);
		Assert.True(zombie.objHp.activeSelf);
		Assert.NotNull(GameObject.Find("BloodHit(Clone)"));
		WaitFor(() => {
			// Keeps tapping while the weapon has ammo and the zombie lives, for at most 5 seconds.
			if (WeaponLauncher.get.ammoIn && !zombie.death) Tap(zombie);
			return Player.numKills > 0;
		}, 5);
		// One kill is worth 100 score and one coin, 1000 to 1001.
		Assert.Equal((1, 100, 1001), (Player.numKills, Player.numScore, Data.coins));
		Assert.NotNull(GameObject.Find("Coin(Clone)"));
	}

	[Fact]
	public void GrenadeAndRocket_BlastKillsAndUsesStock() {
		Start();
		Press("OnPlay");
		Nearing(20);
		UI.OnShootRocket();
		// One rocket shot fires three missiles and takes the stock from two to one.
		Assert.Equal(3, Object.FindObjectsOfType<Missile>().Length);
		Assert.Equal((1, 1), (Player.numRocket, Data.rocket));
		WaitFor(() => Player.numKills > 0, 3);
		// High hp keeps the player alive while waiting for a middle-lane zombie to throw the
		// grenade at.
		Player.hp = 1000;
		Nearing(20, true);
		Press("OnThrowGrenade");
		Assert.Equal((1, 1), (Player.numGrenade, Data.grenade));
		// Kills are counted from here so the wait ends only on a kill after the throw.
		int kills = Player.numKills;
		WaitFor(() => Player.numKills > kills, 3);
	}

	[Fact]
	public void ZombieAttack_TakesHpFlashesBloodAndKills() {
		UIManager ui = Start();
		Press("OnPlay");
		WaitFor(() => Player.hp < 100);
		Assert.Equal(0, Player.hp % 10);
		// One more frame lets the blood sprite show the hit near full alpha before it must fade to
		// zero within 5 seconds.
		Engine.Frame();
		UISprite blood = ui.spBlood.GetComponent<UISprite>();
		Assert.InRange(blood.alpha, 0.9f, 1f);
		WaitFor(() => blood.alpha == 0, 5);
		Die();
		Assert.False(Player.playGame);
		Assert.True(Shown(ui.End_Revive));
		// A frame after death the revive countdown must read 4.
		Engine.Frame();
		Assert.Equal("4", ui.lblCoolDown.text);
	}

	[Fact]
	public void Revive_SpendsAdrenalineOrOpensTheShop() {
		UIManager ui = Start();
		Press("OnPlay");
		Die();
		Press("OnRevive");
		// The one adrenaline is spent and the player comes back with 100 hp and speed 10.
		Assert.Equal((0, 100, 10f), (Data.adrenalines, Player.hp, Player.speed));
		Assert.True(Player.playGame);
		Assert.All(Zombies, z => Assert.True(z.transform.position.z > 25));
		Assert.True(Shown(ui.CTGamePlay) && !Shown(ui.CTEnd));

		// With no adrenaline left, the second revive opens the revive shop instead.
		Die();
		Press("OnRevive");
		Assert.True(Shown(ui.ShopInGame_Revive));
		// Six seconds, more than the countdown's 4, pass with the shop open without reaching the
		// summary.
		Wait(6);
		Assert.False(Shown(ui.End_Summary));
		Press("OnCloseShopInGame");
		Assert.True(Shown(ui.End_Revive));
		Assert.True(Player.die);
	}

	[Fact]
	public void Summary_AddsScoreToExpAndShowsTheRateDialog() {
		UIManager ui = Start(Config);
		Data.playerExp = 950;
		Press("OnPlay");
		Nearing(20);
		Press("OnShootRocket");
		WaitFor(() => Player.numKills > 0, 3);
		Die();
		// Four seconds let the revive countdown, which starts at 4, run out into the summary.
		Wait(4);
		Assert.True(Shown(ui.End_Summary));
		Assert.Equal(950 + Player.numScore, PlayerPrefs.GetInt("playerExp"));
		// Saved exp is 950 plus this run's score, at least 1050 after one 100-point kill, and the
		// label still reads level 1.
		Assert.Equal("Level 1", ui.lblLevel.text);
		Assert.True(Shown(ui.UIRate));
		Press("OnCloseRate");
		Assert.False(Shown(ui.UIRate));
	}

	[Fact]
	public void Pause_StopsTimeUntilResume() {
		UIManager ui = Start();
		Press("OnPlay");
		// A zombie nearer than 40 is watched, and its position must not change during one paused
		// second.
		ZombieInfo zombie = Nearing(40);
		Press("OnPause");
		Assert.True(Shown(ui.UIPause));
		Vector3 at = zombie.transform.position;
		Wait(1);
		Assert.Equal(at, zombie.transform.position);
		Press("OnResume");
		Assert.False(Shown(ui.UIPause));
		Assert.NotEqual(at, zombie.transform.position);
	}

	[Fact]
	public void PlayAgainAndMainMenu_ReloadTheScene() {
		UIManager ui = Start();
		Press("OnPlay");
		Die();
		Press("OnPlayAgain");
		// A new UIManager shows the scene was loaded again, this time straight into play.
		Assert.NotSame(ui, UI);
		Assert.Equal(UIManager.eGameStage.GamePlay, UI.GameStage);
		Assert.True(Player.playGame);
		Press("OnGotoMainMenu");
		Assert.Equal(UIManager.eGameStage.MainMenu, UI.GameStage);
		Assert.True(Shown(UI.CTMainMenu));
	}

	[Fact]
	public void FreeCoins_RateOnceThenRewardedVideo() {
		UIManager ui = Start(Config);
		Press("OnFreeCoins");
		Assert.True(Shown(ui.UIRate));
		Press("OnFreeCoinsReview");
		// Rating gives 300 coins, 1000 to 1300; after that the same button plays a rewarded video
		// for 300 more, 1600.
		Assert.Equal((1300, "1300"), (Data.coins, ui.lblMainCoin.text));
		Assert.True(Shown(ui.UIThanksCoin) && !Shown(ui.UIRate));
		Press("OnCloseThanksCoins", "OnFreeCoins");
		Assert.Contains("Ad shown: rewardedVideo", Log.ToString());
		Assert.Equal(1600, Data.coins);
		Assert.True(Shown(ui.UIThanksCoin));
	}

	[Fact]
	public void Leaderboard_ShowsTheStoredId() {
		Start();
		Press("OnLeaderboard");
		Assert.Contains("Game Center leaderboard: " + Scenes.LeaderboardId, Log.ToString());
	}

	[Fact]
	public void Progress_ComesBackAfterReloadAndNewStart() {
		Start();
		Data.coins = 20000;
		// Spends 200 on a grenade, 2500 on the life upgrade and 5000 on skin 1, so 20000 less 7700
		// leaves 12300, and turns music off.
		Press("OnBuyGrenade", "OnUpgradeLife", "OnSetting", "OnSetMusic", "OnMainMenu", "OnPlayer", "OnNextSkin", "OnBuySkin", "OnMainMenu");
		foreach (bool newStart in new[] { false, true }) {
			// The second pass sets the prefs path to itself before reloading, the newStart case;
			// both passes must read back the same progress.
			if (newStart) PlayerPrefs.path = PlayerPrefs.path;
			Press("OnGotoMainMenu");
			Assert.Equal((12300, 3, 2, false), (Data.coins, Data.grenade, Data.levelLife, Data.Game_Setting.bMusic));
			Assert.Equal((1, true), (Data.Game_Player.Skin_Cur, Data.Game_Player.Skin[1].unlock));
			Assert.True(Player.skins[1].activeSelf);
		}
	}

	[Fact]
	public void ShopFromPlay_OpensCoinOrReviveTab() {
		UIManager ui = Start();
		Press("OnPlay", "OnShopCoin");
		Assert.True(Shown(ui.UIPause) && Shown(ui.Shop_Coins));
		// Opening the coin shop from play pauses it, with time scale 0.
		Assert.Equal(0, Time.timeScale);
		Press("OnShopAdrenalines");
		Assert.True(Shown(ui.Shop_Revives) && !Shown(ui.Shop_Coins));
	}
}
