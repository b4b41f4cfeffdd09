// Drives the game from the scenes that example/ builds, with the input a player gives.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game {
	public static readonly string Config = new Uri(Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../stubs/config.json"))).AbsoluteUri;
	public static StringWriter Log;

	/// <summary>A freshly loaded GamePlay scene from cleared PlayerPrefs: the main menu of a new player.</summary>
	public static UIManager Start(string config = "") {
		Console.SetOut(Log = new StringWriter());
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(7);
		UIManager.IsEnableReviewReward = false;
		GameData.bComeFromGamePlay = false;
		Scenes.Register(config);
		Engine.LoadScene("GamePlay");
		Engine.Run(0.1f);
		return UI;
	}

	public static UIManager UI => Object.FindObjectOfType<UIManager>();
	public static GameData Data => GameData.instance;
	public static PlayerInfo Player => PlayerInfo.get;
	public static ZombieInfo[] Zombies => Object.FindObjectsOfType<ZombieInfo>();

	public static void Press(params string[] handlers) {
		foreach (string handler in handlers) Host.Do(handler);
	}

	public static void Wait(float seconds) => Host.Do("wait " + seconds);

	public static void WaitFor(Func<bool> done, float seconds = 30) {
		for (float t = 0; !done(); t += Time.fixedDeltaTime) {
			Assert.True(t < seconds, "waited too long");
			Engine.Frame();
		}
	}

	public static void Tap(ZombieInfo zombie) {
		Vector3 p = Camera.main.WorldToScreenPoint(zombie.transform.position + Vector3.up);
		Host.Do($"tap {p.x} {p.y}");
	}

	/// <summary>Plays until a living zombie ahead, in any lane or the middle one, is nearer than that.</summary>
	public static ZombieInfo Nearing(float distance, bool middleLane = false) {
		ZombieInfo zombie = null;
		WaitFor(() => (zombie = Zombies.FirstOrDefault(z => !z.death && (!middleLane || z.transform.position.x == 0)
			&& z.transform.position.z > 10 && z.transform.position.z < distance)) != null);
		return zombie;
	}

	/// <summary>Plays until the zombies kill the player.</summary>
	public static void Die() {
		Player.hp = 1;
		WaitFor(() => Player.die);
		Engine.Frame();
	}

	public static bool Shown(GameObject panel) => panel.activeInHierarchy;
}
