// The two scenes that Unity would load from its scene files, built in code: Preload, and GamePlay
// with the camera, the managers, the player, the spawner, the UI and the prefabs. Art and sounds
// are blank placeholders.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes {
	public const string LeaderboardId = "highscore";
	static string configUrl;

	// The UI panels that sit inside another one, and those that start hidden.
	static readonly Dictionary<string, string> panelParents = new Dictionary<string, string> {
		["CTMainMenu"] = "UIMainMenu", ["CTSetting"] = "UIMainMenu", ["CTShop"] = "UIMainMenu", ["CTPlayer"] = "UIMainMenu",
		["Shop_Coins"] = "CTShop", ["Shop_Revives"] = "CTShop", ["Shop_Items"] = "CTShop", ["Shop_Upgrades"] = "CTShop",
		["CTGamePlay"] = "UIGamePlay", ["CTEnd"] = "UIGamePlay", ["ShopInGame_Revive"] = "UIGamePlay",
		["End_Revive"] = "CTEnd", ["End_Summary"] = "CTEnd",
	};
	static readonly string[] hiddenPanels = { "UIRate", "UIThanksCoin", "UIGamePlay", "UIPause", "CTEnd", "End_Revive", "End_Summary",
		"ShopInGame_Revive", "Shop_Revives", "Shop_Items", "Shop_Upgrades" };

	/// <summary>Registers both scenes; the config url is UIManager's remote configuration.</summary>
	public static void Register(string config) {
		configUrl = config;
		Engine.RegisterScene("Preload", () => Make("Preload").AddComponent<Preload>());
		Engine.RegisterScene("GamePlay", BuildGamePlay);
	}

	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0) {
		var go = new GameObject(name);
		go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static T Add<T>(string name, Transform parent = null, float x = 0, float y = 0, float z = 0) where T : Component =>
		Make(name, parent, x, y, z).AddComponent<T>();

	static AudioClip[] Clips(string name) => new[] { new AudioClip(name) };

	static Missile MakeMissile(string name, Transform prefabs) {
		Missile missile = Add<Missile>(name, prefabs);
		missile.gameObject.AddComponent<Rigidbody>();
		Collider fuse = missile.gameObject.AddComponent<Collider>();
		fuse.isTrigger = true;
		fuse.radius = 0.5f;
		missile.particleBomb = Make("Blast", prefabs);
		missile.explode = Clips("Explode");
		missile.radius = 6;
		return missile;
	}

	static void BuildGamePlay() {
		Camera cam = Add<Camera>("Main Camera", null, 0, 2, -3.5f);
		cam.gameObject.tag = "MainCamera";
		GameData gameData = Add<GameData>("GameData");
		MusicController music = Add<MusicController>("Music");
		music.gameObject.AddComponent<AudioSource>();
		music.clips = new[] { new AudioClip("MenuMusic"), new AudioClip("PlayMusic") };
		Add<PaymentManager>("PaymentManager");
		Add<ChunkController>("Chunks");
		Add<UserController>("UserController");

		Transform prefabs = Make("Prefabs").transform;
		prefabs.gameObject.SetActive(false);
		Bullet bullet = Add<Bullet>("Bullet", prefabs);
		bullet.gameObject.AddComponent<Rigidbody>();
		bullet.hitTags = new[] { "Enemy" };
		bullet.particleHits = new[] { Make("BloodHit", prefabs) };
		bullet.impact = Clips("Impact");
		bullet.damage = 2;
		bullet.rayLength = 3;
		bullet.distanceMax = 100;
		Missile grenade = MakeMissile("Grenade", prefabs);
		Missile missile = MakeMissile("Missile", prefabs);

		ZombieInfo zombie = Add<ZombieInfo>("Zombie", prefabs);
		zombie.gameObject.tag = "Enemy";
		zombie.hp = 4;
		zombie.maxHp = 4;
		zombie.damage = 10;
		zombie.coinObj = Make("Coin", prefabs);
		zombie.sound = Clips("ZombieDie");
		zombie.gameObject.AddComponent<Rigidbody>();
		zombie.gameObject.AddComponent<Animator>();
		CapsuleCollider body = zombie.gameObject.AddComponent<CapsuleCollider>();
		body.center = new Vector3(0, 1, 0);
		body.radius = 0.6f;
		zombie.objHp = Make("HP", zombie.transform, 0, 2.2f, 0);
		zombie.objHp.AddComponent<MeshRenderer>();
		zombie.objHp.transform.localScale = new Vector3(0.4f, 0.1f, 1);

		PlayerInfo player = Add<PlayerInfo>("Player");
		Add<Animator>("Body", player.transform);
		Collider reach = Make("Reach", player.transform).AddComponent<Collider>();
		reach.gameObject.tag = "Player";
		reach.isTrigger = true;
		reach.radius = 3;
		reach.center = new Vector3(0, 1, 0);
		player.skins = gameData.Game_Player.Skin.Select(s => Make(s.name, player.transform)).ToArray();
		player.weapons = gameData.Game_Player.Weapon.Select(w => {
			WeaponLauncher weapon = Add<WeaponLauncher>(w.name, player.transform, 0.3f, 1.2f, 0.5f);
			weapon.gameObject.AddComponent<AudioSource>();
			weapon.muzzlePosition = Make("Muzzle", weapon.transform, 0, 0, 0.5f);
			weapon.flash = Make("Flash", weapon.muzzlePosition.transform);
			weapon.flash.AddComponent<MeshRenderer>();
			weapon.flash.AddComponent<Light>();
			weapon.soundGun = Clips("Shot");
			weapon.soundReload = new AudioClip("Reload");
			weapon.bulletObj = bullet.gameObject;
			weapon.grenade = grenade.gameObject;
			weapon.missile = missile.gameObject;
			weapon.numBullet = 3;
			weapon.forceShoot = 7500;
			return weapon;
		}).ToArray();
		Make("AHL", null, 0, 1, 1);
		Make("AML", null, -2.5f, 1, 1);
		Make("AMC", null, 0, 1, 1);
		Make("AMR", null, 2.5f, 1, 1);
		Add<Spawn>("Spawn", null, 0, 0, 30).ObjPrefab = new[] { zombie.gameObject };

		UIManager ui = Add<UIManager>("UI");
		ui.cam = cam;
		ui.configUrl = configUrl;
		ui.leaderboardID = LeaderboardId;
		var made = new Dictionary<string, GameObject>();
		foreach (FieldInfo f in typeof(UIManager).GetFields().Where(f => typeof(Object).IsAssignableFrom(f.FieldType) && f.FieldType != typeof(Camera))) {
			GameObject go = made[f.Name] = Make(f.Name, panelParents.TryGetValue(f.Name, out string parent) ? made[parent].transform : null);
			go.SetActive(!hiddenPanels.Contains(f.Name));
			f.SetValue(ui, f.FieldType == typeof(GameObject) ? go : go.AddComponent(f.FieldType));
		}
		made["spBlood"].AddComponent<UISprite>();
		made["spBlood"].AddComponent<TweenAlpha>();
		made["spBloodSub"].AddComponent<TweenPosition>().to = new Vector3(0, -20, 0);
	}
}
