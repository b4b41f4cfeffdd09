// The start: the host's part of the engine. It loads Preload, runs the frames, then reads one
// command a line: a public UIManager handler's name presses that button, `tap X Y` touches the
// screen at that pixel, `wait S` lets S seconds of game time pass. After each it prints what a
// player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host {
	static readonly Dictionary<string, string> shown = new Dictionary<string, string>();

	public static void Main(string[] args) {
		Scenes.Register(args.Length > 0 ? args[0] : string.Empty);
		Engine.LoadScene("Preload");
		Engine.Run(2.5f);
		Show();
		for (string line; (line = Console.ReadLine()) != null;) {
			if (line.Trim().Length == 0) continue;
			Console.WriteLine("> " + line);
			Do(line);
			Show();
		}
	}

	/// <summary>Runs one command as a player gives it, then a frame for a tap and two for a button.</summary>
	public static void Do(string command) {
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		MethodInfo handler = typeof(UIManager).GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
		if (words[0] == "wait") {
			Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
		} else if (words[0] == "tap") {
			Input.Touch(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
			Engine.Frame();
		} else if (handler != null) {
			try {
				handler.Invoke(Object.FindObjectOfType<UIManager>(), null);
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
			}
			Engine.Run(0.04f);
		} else {
			Console.WriteLine("unknown command: " + command);
		}
	}

	/// <summary>The active panels, what changed on the labels, bars and music, and the play.</summary>
	static void Show() {
		UIManager ui = Object.FindObjectOfType<UIManager>();
		if (!ui) return;
		FieldInfo[] fields = typeof(UIManager).GetFields();
		Console.WriteLine("panels: " + string.Join(" ", fields.Where(f => f.GetValue(ui) is GameObject g && g.activeInHierarchy).Select(f => f.Name)));
		var now = fields.Select(f => (f.Name, f.GetValue(ui) switch { UILabel l => l.text, UISprite s => s.fillAmount.ToString("0.00"), _ => null }))
			.Append(("music", MusicController.get.GetComponent<AudioSource>().clip?.name + (MusicController.get.mute ? " (muted)" : "")))
			.Append(("sound volume", NGUITools.soundVolume.ToString()));
		foreach (var (name, value) in now.Where(v => v.Item2 != null)) {
			if (!shown.TryGetValue(name, out string old) || old != value) Console.WriteLine($"  {name}: {value}");
			shown[name] = value;
		}
		PlayerInfo player = PlayerInfo.get;
		if (ui.GameStage != UIManager.eGameStage.GamePlay) return;
		Console.WriteLine($"player hp {player.hp}{(player.die ? " dead" : "")} score {player.numScore} kills {player.numKills} combo {player.numCombo}"
			+ $" coins {GameData.instance.coins} grenades {player.numGrenade} rockets {player.numRocket} ammo {WeaponLauncher.get.totalBullet}"
			+ $" blood {ui.spBlood.GetComponent<UISprite>().alpha:0.0}");
		foreach (ZombieInfo zombie in Object.FindObjectsOfType<ZombieInfo>()) {
			Vector3 screen = Camera.main.WorldToScreenPoint(zombie.transform.position + Vector3.up);
			Console.WriteLine($"  zombie {zombie.typeAction} hp {zombie.hp} at screen {screen.x:0} {screen.y:0}");
		}
	}
}
