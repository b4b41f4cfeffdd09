using UnityEngine;

/// <summary>
/// The player: hp, death and revive, the kill count, combo and score, and the skin model and
/// weapon that it carries. Its child 0 is the animated body; a child collider tagged Player is
/// what the zombies touch.
/// </summary>
public class PlayerInfo : MonoBehaviour {
	public static PlayerInfo get;

	public bool playGame;
	public float speed;
	public int hp;
	public bool die;
	public bool isHit;

	public int numPassed;
	public int numCombo;
	public int numKills;
	public int numScore;
	public int numGrenade;
	public int numRocket;

	public GameObject[] skins;
	public WeaponLauncher[] weapons;

	public int hpPerLifeLevel = 100;
	// Each shield level above 1 takes this much off every hit.
	public int shieldPerLevel = 2;
	// A kill within this many seconds of the last one raises the combo.
	public float comboTime = 2f;
	public int pointsPerKill = 100;

	float runSpeed;
	float lastKillTime = -100f;
	GameData gameData;

	void Awake()
	{
		get = this;
		gameData = GameData.instance;
	}

	void Start()
	{
		hp = MaxHp ();
		PutSkin (gameData.Game_Player.Skin_Cur);
		PutWeapon (gameData.Game_Player.Weapon_Cur);
	}

	int MaxHp()
	{
		return gameData.levelLife * hpPerLifeLevel;
	}

	public void PutSkin(int index)
	{
		gameData.Game_Player.Skin_Cur = index;
		for (int i = 0; i < skins.Length; i++) {
			skins [i].SetActive (i == index);
		}
	}

	public void PutWeapon(int index)
	{
		gameData.Game_Player.Weapon_Cur = index;
		for (int i = 0; i < weapons.Length; i++) {
			weapons [i].gameObject.SetActive (i == index);
		}
		WeaponLauncher.get = weapons [index];
	}

	public void PrevSkin()
	{
		PutSkin ((gameData.Game_Player.Skin_Cur + skins.Length - 1) % skins.Length);
	}

	public void NextSkin()
	{
		PutSkin ((gameData.Game_Player.Skin_Cur + 1) % skins.Length);
	}

	public void PrevWeapon()
	{
		PutWeapon ((gameData.Game_Player.Weapon_Cur + weapons.Length - 1) % weapons.Length);
	}

	public void NextWeapon()
	{
		PutWeapon ((gameData.Game_Player.Weapon_Cur + 1) % weapons.Length);
	}

	public void ApplyDamage(int damage)
	{
		if (die) {
			return;
		}
		hp -= damage - (gameData.levelShield - 1) * shieldPerLevel;
		isHit = true;
		if (hp <= 0) {
			hp = 0;
			die = true;
			playGame = false;
			runSpeed = speed;
			speed = 0;
		}
	}

	public void SetToRevive()
	{
		hp = MaxHp ();
		die = false;
		playGame = true;
		speed = runSpeed;
		foreach (ZombieInfo zombie in FindObjectsOfType<ZombieInfo> ()) {
			zombie.ResetAll ();
		}
	}

	/// <summary>
	/// A zombie died: its numCombo + 1 dropped coins go to the player, then the combo and score.
	/// </summary>
	public void SetPoint()
	{
		gameData.coins += numCombo + 1;
		if (Time.time - lastKillTime <= comboTime) {
			numCombo++;
		} else {
			numCombo = 0;
		}
		lastKillTime = Time.time;
		numScore += pointsPerKill * (numCombo + 1);
	}
}
