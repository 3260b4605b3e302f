using System.Reflection;
using UnityEngine;

// The host's part of the scenes: each builder lays out, in code, the objects that src/ expects,
// and sets their fields as Unity's serializer would.
public static class Scenes {
	public static void Register() {
		Engine.Scenes["Menu"] = Menu;
		Engine.Scenes["sakege"] = () => {};
	}

	static void Set(object component, string field, object value) {
		component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
	}

	static void Menu() {
		UnitySystem system = new GameObject("UnitySystem").AddComponent<UnitySystem>();
		foreach (string panel in new[] { "Mainmenu", "Credits", "MusicList", "MusicList2" }) {
			Set(system, panel, new GameObject(panel));
		}
		// The second song list is saved hidden; nothing in src/ shows it.
		GameObject.Find("MusicList2").SetActive(false);
		Set(system, "clips", new[] { new AudioClip { name = "Hello" }, new AudioClip { name = "Surge" }, new AudioClip { name = "Dopefish" } });
	}
}
