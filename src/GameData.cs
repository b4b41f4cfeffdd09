using UnityEngine;
using System;

/// <summary>
/// The player's profile: settings, stock, levels, the skin and weapon catalogue and the shop
/// prices. Awake reads the saved profile over these defaults and SaveData writes it back.
/// </summary>
public class GameData : SingletonBehaviour<GameData> {

	public enum eTypeIAP
	{
		Tiny, Small, Normal, Big, Huge,
		Adre_S, Adre_M, Adre_L, Adre_XL,
		RemoveAds, UnlockAll,
	}

	public static bool bComeFromGamePlay;
	public static bool bComeFromRevive;

	[Serializable]
	public class Setting
	{
		public bool bSound = true;
		public bool bMusic = true;
		public bool bBlood = true;
	}

	[Serializable]
	public class SkinInfo
	{
		public string name;
		public int price;
		public bool unlock;
	}

	/// <summary>attSpeed, mag, reloadSpeed and damage are 0-100 bar values.</summary>
	[Serializable]
	public class WeaponInfo
	{
		public string name;
		public int price;
		public bool unlock;
		public int attSpeed, mag, reloadSpeed, damage;
	}

	[Serializable]
	public class PlayerData
	{
		public SkinInfo[] Skin;
		public int Skin_Cur;
		public WeaponInfo[] Weapon;
		public int Weapon_Cur;
	}

	[Serializable]
	public class ShopData
	{
		public int price_grenade = 200;
		public int price_rocket = 400;
		public int price_life_level = 2500;
		public int price_grenade_level = 2500;
		public int price_rocket_level = 2500;
		public int price_shield_level = 2500;
	}

	public Setting Game_Setting = new Setting ();
	public ShopData Game_Shop = new ShopData ();
	public PlayerData Game_Player = new PlayerData {
		Skin = new [] {
			new SkinInfo { name = "Survivor", price = 0, unlock = true },
			new SkinInfo { name = "Soldier", price = 5000 },
			new SkinInfo { name = "Hazmat", price = 12000 },
		},
		Weapon = new [] {
			new WeaponInfo { name = "Pistol", price = 0, unlock = true, attSpeed = 40, mag = 30, reloadSpeed = 70, damage = 30 },
			new WeaponInfo { name = "Rifle", price = 8000, attSpeed = 70, mag = 60, reloadSpeed = 50, damage = 50 },
			new WeaponInfo { name = "Minigun", price = 20000, attSpeed = 100, mag = 100, reloadSpeed = 30, damage = 60 },
		},
	};

	// What each coin pack and adrenaline pack gives, in the order of eTypeIAP.
	public int[] coinPacks = { 1000, 3000, 7500, 20000, 50000 };
	public int[] adrenalinePacks = { 1, 3, 7, 15 };

	public int coins = 1000;
	public int grenade = 2;
	public int rocket = 2;
	public int adrenalines = 1;
	public int playerExp;
	public int levelLife = 1;
	public int levelGrenade = 1;
	public int levelRocket = 1;
	public int levelShield = 1;
	public bool unlockAll;
	public bool removeAds;

	void Awake()
	{
		Keep (false);
	}

	public void SaveData()
	{
		Keep (true);
		PlayerPrefs.Save ();
	}

	// Saves every value, or reads it back over the default.
	void Keep(bool save)
	{
		Game_Setting.bSound = Keep ("bSound", Game_Setting.bSound, save);
		Game_Setting.bMusic = Keep ("bMusic", Game_Setting.bMusic, save);
		Game_Setting.bBlood = Keep ("bBlood", Game_Setting.bBlood, save);
		coins = Keep ("coins", coins, save);
		grenade = Keep ("grenade", grenade, save);
		rocket = Keep ("rocket", rocket, save);
		adrenalines = Keep ("adrenalines", adrenalines, save);
		playerExp = Keep ("playerExp", playerExp, save);
		levelLife = Keep ("levelLife", levelLife, save);
		levelGrenade = Keep ("levelGrenade", levelGrenade, save);
		levelRocket = Keep ("levelRocket", levelRocket, save);
		levelShield = Keep ("levelShield", levelShield, save);
		unlockAll = Keep ("unlockAll", unlockAll, save);
		removeAds = Keep ("removeAds", removeAds, save);
		for (int i = 0; i < Game_Player.Skin.Length; i++) {
			Game_Player.Skin [i].unlock = Keep ("skin" + i, Game_Player.Skin [i].unlock, save);
		}
		for (int i = 0; i < Game_Player.Weapon.Length; i++) {
			Game_Player.Weapon [i].unlock = Keep ("weapon" + i, Game_Player.Weapon [i].unlock, save);
		}
		Game_Player.Skin_Cur = Keep ("Skin_Cur", Game_Player.Skin_Cur, save);
		Game_Player.Weapon_Cur = Keep ("Weapon_Cur", Game_Player.Weapon_Cur, save);
	}

	int Keep(string key, int value, bool save)
	{
		if (save) {
			PlayerPrefs.SetInt (key, value);
		}
		return PlayerPrefs.GetInt (key, value);
	}

	bool Keep(string key, bool value, bool save)
	{
		return Keep (key, value ? 1 : 0, save) == 1;
	}

	public void UnlockAll()
	{
		foreach (SkinInfo skin in Game_Player.Skin) {
			skin.unlock = true;
		}
		foreach (WeaponInfo weapon in Game_Player.Weapon) {
			weapon.unlock = true;
		}
	}

	public void OnBuyIAP(eTypeIAP type)
	{
		if (type <= eTypeIAP.Huge) {
			coins += coinPacks [(int)type];
		} else if (type <= eTypeIAP.Adre_XL) {
			adrenalines += adrenalinePacks [type - eTypeIAP.Adre_S];
		} else if (type == eTypeIAP.RemoveAds) {
			removeAds = true;
		} else {
			unlockAll = true;
			UnlockAll ();
		}
		SaveData ();
	}
}
