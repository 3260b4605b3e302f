/*
 * Fills Engine.Scenes with one builder per scene name, so Register must run before Engine.Start
 * looks a scene up. Each builder creates GameObjects, adds components and writes their fields
 * through Set, which reaches non-public fields by reflection. Make places a tagged object on the
 * z=0 plane, and Block turns an Engine.Prefab object into a thin bar with a body, a collider and
 * BoxMovement. Sakege then wires the GameManager and Metronome references to these objects.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The host's part of the scenes: each builder lays out, in code, the objects that src/ expects,
// and sets their fields as Unity's serializer would.
public static class Scenes {
	public static void Register() {
		Engine.Scenes["Menu"] = Menu;
		Engine.Scenes["sakege"] = Sakege;
	}

	/// <summary>
	/// Finds public or non-public instance fields of the runtime type, but not private fields
	/// declared in a base class. A misspelt name makes GetField return null, so SetValue throws,
	/// and a value of the wrong type throws as well.
	/// </summary>
	static void Set(object component, string field, object value) {
		component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
	}

	static void Menu() {
		UnitySystem system = new GameObject("UnitySystem").AddComponent<UnitySystem>();
		foreach (string panel in new[] { "Mainmenu", "Credits", "MusicList", "MusicList2" }) {
			// Each panel object is named after its field, which is what lets GameObject.Find fetch
			// MusicList2 by that name below.
			Set(system, panel, new GameObject(panel));
		}
		// The second song list is saved hidden; nothing in src/ shows it.
		GameObject.Find("MusicList2").SetActive(false);
		Set(system, "clips", new[] { new AudioClip { name = "Hello" }, new AudioClip { name = "Surge" }, new AudioClip { name = "Dopefish" } });
	}

	static GameObject Make(string name, string tag, float x, float y) {
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	static GameObject Block(string name, string tag) {
		GameObject block = Engine.Prefab(name);
		block.tag = tag;
		// The scale makes a thin bar about 2.17 units wide and 0.15 tall, with z left at 1.
		block.transform.localScale = new Vector3(2.169374f, 0.15f, 1);
		block.AddComponent<Rigidbody2D>();
		block.AddComponent<Collider2D>();
		block.AddComponent<BoxMovement>();
		return block;
	}

	// In this order: SpeedMusic starts before GameManager sends it AreYouReady, and each frame the
	// audio time moves, then Music reads it, then GameManager acts on it.
	static void Sakege() {
		new GameObject("ReadyText").AddComponent<Text>();
		new GameObject("MusicProgress").AddComponent<Text>();
		GameObject upper = new GameObject("UpperText");
		upper.AddComponent<SpeedMusic>();
		GameObject manager = new GameObject("GameManager");
		manager.AddComponent<AudioSource>();
		manager.AddComponent<Music>();
		GameManager game = manager.AddComponent<GameManager>();
		Metronome metronome = manager.AddComponent<Metronome>();
		// There are three spawn points a side, 2.25 apart at y 5. White sits at x -6.75, -4.5 and
		// -2.25, and Black mirrors it at 2.25, 4.5 and 6.75. Every point on a side shares the name
		// WhiteSpawn or BlackSpawn.
		Set(game, "White", new[] { -6.75f, -4.5f, -2.25f }.Select(x => Make("WhiteSpawn", "Untagged", x, 5)).ToArray());
		Set(game, "Black", new[] { 2.25f, 4.5f, 6.75f }.Select(x => Make("BlackSpawn", "Untagged", x, 5)).ToArray());
		Set(game, "BlackBlock", Block("BlackBlock", "BlackArea"));
		Set(game, "WhiteBlock", Block("WhiteBlock", "WhiteArea"));
		// The two metronome images sit at x -8.5 and 8.5, just outside the outermost spawn
		// columns.
		GameObject[] meters = { Make("Metronome", "Untagged", -8.5f, 0), Make("Metronome", "Untagged", 8.5f, 0) };
		foreach (GameObject m in meters) m.AddComponent<Image>();
		Set(game, "Metronomes", meters);
		Set(game, "UpperText", upper);
		GameObject deadly = new GameObject("DeadlyPanel");
		Set(game, "DeadlyPanel", deadly);
		Set(game, "DeadlyText", deadly.AddComponent<Text>());
		Set(game, "CongratsPanel", new GameObject("CongratsPanel"));
		metronome.WhiteDisturber = new GameObject("WhiteDisturber");
		metronome.BlackDisturber = new GameObject("BlackDisturber");
		// BlackPlayer starts at x -4.5, below the middle White spawn, and WhitePlayer starts at
		// 4.5, below the middle Black one. Both start at y -4.38.
		Make("BlackPlayer", "BlackPlayer", -4.5f, -4.38f).AddComponent<PlayerMovement>().gameObject.AddComponent<Collider2D>();
		Make("WhitePlayer", "WhitePlayer", 4.5f, -4.38f).AddComponent<PlayerMovement>().gameObject.AddComponent<Collider2D>();
		// The zone sits at y -6.5, below both players, and its 20-wide scale spans every spawn
		// column from -6.75 to 6.75.
		GameObject zone = Make("DestroyedZone", "Untagged", 0, -6.5f);
		zone.transform.localScale = new Vector3(20, 1, 1);
		zone.AddComponent<DestroyedZone>();
		zone.AddComponent<Collider2D>();
	}
}
