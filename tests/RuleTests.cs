// The rules and branches that the jobs rest on.
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using static Game;
using Object = UnityEngine.Object;

/// <summary>
/// Each test begins with Start and then drives the game through named handlers, screen taps and
/// timed waits, checking the shared Data, Player and UI state afterwards.
/// </summary>
public class RuleTests {
	[Fact]
	public void TooFewCoins_BuyAndUpgradeNothing() {
		Start();
		Data.coins = 100;
		Press("OnBuyGrenade", "OnBuyRocket", "OnUpgradeLife", "OnUpgradeGrenade", "OnUpgradeRocket", "OnUpgradeShield");
		// None of the six presses may change anything: coins stay at 100 and both weapon counts
		// stay at 2.
		Assert.Equal((100, 2, 2), (Data.coins, Data.grenade, Data.rocket));
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { Data.levelLife, Data.levelGrenade, Data.levelRocket, Data.levelShield });
	}

	[Fact]
	public void Upgrades_StopAtLevelFiveAndPriceFollowsLevel() {
		UIManager ui = Start();
		Data.coins = 100000;
		Press("OnUpgradeLife", "OnUpgradeLife", "OnUpgradeLife", "OnUpgradeLife", "OnUpgradeLife");
		// Each upgrade costs 2500 times the current level: 2500, 5000, 7500 and 10000 bring life
		// from 1 to 5. The fifth press then takes nothing, which leaves 75000.
		Assert.Equal((5, 100000 - 2500 - 5000 - 7500 - 10000), (Data.levelLife, Data.coins));
		Press("OnGotoMainMenu");
		// The label still shows the level-5 price, 2500 × 5 = 12500, even though no further
		// upgrade is possible.
		Assert.Equal(("lv.5", "12500"), (UI.lblLifeLevel.text, UI.lblPriceLifeLevel.text));
	}

	[Fact]
	public void PaidPurchases_GrantWhatTheyName() {
		UIManager ui = Start();
		var store = Object.FindObjectOfType<PaymentManager>();
		foreach (string id in new[] { PaymentManager.Tiny_Coins, PaymentManager.Huge_Coins, PaymentManager.Remove_ADS, PaymentManager.Unlock_All })
			store.ProcessPurchase(new PurchaseEventArgs(new Product(id)));
		Assert.Equal((52000, "52000"), (Data.coins, ui.lblMainCoin.text));
		Assert.True(Data.removeAds && Data.unlockAll);
		Assert.All(Data.Game_Player.Weapon, w => Assert.True(w.unlock));
		Press("OnGotoMainMenu");
		Assert.True(GameData.instance.Game_Player.Skin[2].unlock);

		Press("OnPlay");
		Die();
		// After two revive presses, the test expects the in-game revive shop to be open.
		Press("OnRevive", "OnRevive");
		Assert.True(Shown(UI.ShopInGame_Revive));
		store.ProcessPurchase(new PurchaseEventArgs(new Product(PaymentManager.M_Adrenaline)));
		// Buying adrenaline while the shop is open shows 3. Closing the shop leaves 2 and the
		// player alive, so closing spends one.
		Assert.Equal("3", UI.lblAdrenalinesInGame.text);
		Press("OnCloseShopInGame");
		Assert.Equal(2, Data.adrenalines);
		Assert.False(Player.die);
	}

	[Fact]
	public void EmptyClip_ReloadsByItselfAndOnReloadOnlyWhenPartEmptyBetweenBursts() {
		UIManager ui = Start();
		// With a full clip, OnReload must not start a reload.
		Press("OnPlay", "OnReload");
		WeaponLauncher weapon = WeaponLauncher.get;
		Assert.False(weapon.reloading);
		Press("tap 640 700", "OnReload");
		Assert.False(weapon.reloading);
		// Half a second after the tap, the muzzle flash is off and the burst has ended. The partly
		// empty clip now accepts OnReload.
		Wait(0.5f);
		Assert.False(weapon.flash.GetComponent<Renderer>().enabled);
		Press("OnReload");
		Assert.True(weapon.reloading);
		Wait(1);
		Assert.Equal(30, weapon.totalBullet);

		// Fire whenever ammo is loaded until the empty clip triggers the automatic reload.
		WaitFor(() => {
			if (weapon.ammoIn && !weapon.reloading) Host.Do("tap 640 700");
			return weapon.reloading;
		});
		Assert.Equal(0, weapon.totalBullet);
		Engine.Frame();
		Assert.True(Shown(ui.lblMessage));
		Assert.Equal("Reloading Bullets", ui.lblText.text);
		Wait(6);
		Assert.Equal(30, weapon.totalBullet);
		Assert.False(Shown(ui.lblMessage));
	}

	[Fact]
	public void Kills_InQuickSuccessionBuildACombo() {
		Start();
		Press("OnPlay");
		// Wait for two live zombies at distinct x positions between z 10 and 30, so that one
		// rocket can kill both.
		WaitFor(() => Zombies.Where(z => !z.death && z.transform.position.z > 10 && z.transform.position.z < 30).Select(z => z.transform.position.x).Distinct().Count() >= 2);
		Press("OnShootRocket");
		WaitFor(() => Player.numKills >= 2, 3);
		Wait(0.5f);
		// Each kill drops the coins of the combo before it: 1, 1, 2, 3...
		int kills = Player.numKills, chain = kills * (kills + 1) / 2;
		// With 2 kills: chain 3, combo 1, score 300 and coins 1001 + 3 − 2 = 1002.
		Assert.Equal((kills - 1, 100 * chain, 1001 + chain - kills), (Player.numCombo, Player.numScore, Data.coins));
		// After three idle seconds, the next kill scores only 100 and resets the combo to 0.
		Wait(3);
		ZombieInfo zombie = Nearing(30);
		WaitFor(() => {
			if (WeaponLauncher.get.ammoIn) Tap(zombie);
			return Player.numKills > kills;
		}, 5);
		Assert.Equal((0, 100 * chain + 100), (Player.numCombo, Player.numScore));
	}

	[Fact]
	public void UnreadableConfig_LogsTheErrorAndLeavesReviewRewardOff() {
		// Start with an unreachable config address.
		UIManager ui = Start("file:///nonexistent/config.json");
		Assert.Contains("CrossPromo: WWW error", Log.ToString());
		Assert.False(UIManager.IsEnableReviewReward);
		Press("OnFreeCoins");
		// With review reward off, free coins must not open the rating panel.
		Assert.False(Shown(ui.UIRate));
	}
}
