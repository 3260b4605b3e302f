/*
 * Menu scene tests: StartMenu registers the scene builders, starts "Menu" afresh and returns the
 * UnitySystem object. Panel buttons are sent to it as messages, and the names of active objects
 * are compared in scene order.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Every test drives the one engine, so they all stand in one collection and run in turn.
[Collection("Engine")]
public class MenuTests {
	public static string[] Shown() { return Engine.Objects.Select(g => g.name).ToArray(); }

	public static GameObject StartMenu() {
		Scenes.Register();
		Engine.Start("Menu");
		return GameObject.Find("UnitySystem");
	}

	[Fact]
	public void MenuOpensOnMainMenuAndButtonsSwitchPanels() {
		GameObject system = StartMenu();
		Assert.Equal(new[] { "UnitySystem", "Mainmenu" }, Shown());
		system.SendMessage("GameStart");
		Assert.Equal(new[] { "UnitySystem", "MusicList" }, Shown());
		system.SendMessage("Credit");
		Assert.Equal(new[] { "UnitySystem", "Credits" }, Shown());
		system.SendMessage("FallBack");
		Assert.Equal(new[] { "UnitySystem", "Mainmenu" }, Shown());
	}

	[Fact]
	public void StartMusicSetsSongDataAndLoadsGameKeepingSystem() {
		GameObject system = StartMenu();
		system.SendMessage("StartMusic", "Surge");
		Engine.Run(0);
		UnitySystem.MusicData data = UnitySystem.musicdata;
		Assert.Equal((262f, 128.0, -6f, "Surge"), (data.Seconds, data.BPM, data.speed, data.Clip.name));
		// The object survives the level load, as kept objects are not removed by Load.
		Assert.Same(system, GameObject.Find("UnitySystem"));
		Assert.Null(GameObject.Find("Mainmenu"));

		// Checked with no frame run, so the data is set within the message itself, and an unknown
		// title leaves every field zero or null.
		system.SendMessage("StartMusic", "Unknown");
		data = UnitySystem.musicdata;
		Assert.Equal((0f, 0.0, 0f, null), (data.Seconds, data.BPM, data.speed, data.Clip));
	}
}
