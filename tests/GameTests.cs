using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("Engine")]
public class GameTests {
	GameObject manager;
	GameManager game;
	AudioSource audio;

	// From the menu's start: StartMusic, then a frame in the new scene.
	void StartGame() {
		// Run(0) still runs one frame, and that frame's opening flush loads the level that
		// StartMusic asked for, so Find below sees the new scene.
		MenuTests.StartMenu().SendMessage("StartMusic", "Hello");
		Engine.Run(0);
		manager = GameObject.Find("GameManager");
		game = manager.GetComponent<GameManager>();
		audio = manager.GetComponent<AudioSource>();
	}

	// Runs up to the music's start at 2.5 s, then its first frame, which spawns.
	void StartMusic() {
		StartGame();
		// 2.5 s is 150 frames of 1/60 s.
		Engine.Run(2.5f);
		Engine.Run(0);
	}

	/// <summary>
	/// Instantiate appends "(Clone)" to the name, so only spawned blocks match.
	/// </summary>
	static GameObject[] Blocks() { return Engine.Objects.Where(g => g.name.EndsWith("(Clone)")).ToArray(); }

	static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

	static float X(string name) { return GameObject.Find(name).transform.position.x; }

	static void Press(string button, float seconds) {
		Input.Hold(button);
		// Hold takes effect from the next frame, so even with 0 seconds the one frame run sees
		// GetButtonDown true for that button.
		Engine.Run(seconds);
		Input.Release(button);
		Engine.Run(0.1f);
	}

	// Places a block of the active side just above the white player, and lets it fall.
	void HitWhitePlayer() {
		Blocks().First(b => b.tag == "WhiteArea").transform.position = new Vector3(4.5f, -3.7f, 0);
		Engine.Run(0.1f);
	}

	[Fact]
	public void CountInShowsReadyTextsThenPlaysSongAndCountsSeconds() {
		StartGame();
		Assert.Equal("Are You Ready?", Text("ReadyText"));
		Engine.Run(1);
		Assert.Equal("Here We Go!", Text("ReadyText"));
		Engine.Run(1.5f);
		Assert.Null(GameObject.Find("ReadyText"));
		Assert.True(audio.isPlaying);
		Assert.Equal("Hello", audio.clip.name);
		Engine.Run(1.2f);
		Assert.Equal("1/226", Text("MusicProgress"));
	}

	[Fact]
	public void BeatsSpawnOnActiveSideAndBarsSwitchSides() {
		StartMusic();
		Assert.Equal(new[] { "WhiteArea", "WhiteArea" }, Blocks().Select(b => b.tag));
		Assert.Subset(new[] { 2.25f, 4.5f, 6.75f }.ToHashSet(), Blocks().Select(b => b.transform.position.x).ToHashSet());
		Assert.Equal(2, Blocks().Select(b => b.transform.position.x).Distinct().Count());
		Assert.False(game.isAvailable);
		// Each time is written before a frame so that frame's update reads it; while playing, the
		// source also adds 1/60 s of its own each frame.
		foreach (float time in new[] { 0.58f, 1.15f, 1.72f }) {
			audio.time = time;
			Engine.Run(0);
		}
		Assert.Equal(1f, GameObject.Find("Metronome").GetComponent<Image>().fillAmount);
		audio.time = 2.29f;
		Engine.Run(0);
		Assert.True(game.isAvailable);
		Assert.True(GameObject.Find("Metronome").transform.localScale.x < 1);
		GameObject[] black = Blocks().Where(b => b.tag == "BlackArea").ToArray();
		Assert.Equal(2, black.Length);
		Assert.Subset(new[] { -6.75f, -4.5f, -2.25f }.ToHashSet(), black.Select(b => b.transform.position.x).ToHashSet());
		Engine.Run(0);
		Assert.Equal(0.25f, GameObject.Find("Metronome").GetComponent<Image>().fillAmount);
		Assert.Equal(10, Blocks().Length);

		// Late in the song, a further second of frames adds no blocks.
		audio.time = 221.5f;
		Engine.Run(1);
		Assert.Equal(10, Blocks().Length);
	}

	[Fact]
	public void BlocksFallOnActiveSideHoldOtherwisePulseAndDieInZone() {
		StartMusic();
		GameObject block = Blocks()[0];
		Engine.Run(0.5f);
		// At 4.75 units a second from y 5, half a second of falling ends at 5 - 2.375 = 2.625; the
		// upper bound, 2.8625, allows the fall to begin a few frames late.
		Assert.InRange(block.transform.position.y, 5 - 4.75f * 0.5f, 5 - 4.75f * 0.45f);
		Assert.NotNull(GameObject.Find("BlackDisturber"));
		audio.time = 0.58f;
		Engine.Run(0);
		Assert.True(block.transform.localScale.x > 2.4f);

		audio.time = 2.29f;
		Engine.Run(0);
		Assert.NotNull(GameObject.Find("WhiteDisturber"));
		Assert.Null(GameObject.Find("BlackDisturber"));
		float y = block.transform.position.y;
		Engine.Run(0.5f);
		Assert.Equal(y, block.transform.position.y);

		GameObject black = Blocks().First(b => b.tag == "BlackArea");
		// Moved below the play area so that its overlap ends the block within the next 6 frames.
		black.transform.position = new Vector3(-2.25f, -5.8f, 0);
		Engine.Run(0.1f);
		Assert.DoesNotContain(black, Blocks());
		// The bar's metronome pulse, under way as the block went, still ends at its scale.
		Engine.Run(0.1f);
		// Compared to 4 decimal places, so float rounding in the linear scale tween does not
		// matter.
		Assert.Equal(0.2340651f, GameObject.Find("Metronome").transform.localScale.x, 4);
	}

	[Fact]
	public void ArrowsMoveOnlyTheActivePlayerOneLaneAPressWithinItsLanes() {
		StartGame();
		Press("RIGHT", 0);
		// Lanes lie 2.25 apart: one press takes the white player from 4.5 to 6.75, and a second
		// press at the edge leaves it there.
		Assert.Equal(6.75f, X("WhitePlayer"));
		Press("RIGHT", 0);
		Assert.Equal(6.75f, X("WhitePlayer"));
		Press("LEFT", 0.1f);
		Assert.Equal(4.5f, X("WhitePlayer"));
		// Only the active side moves, so the black player stays at its start.
		Assert.Equal(-4.5f, X("BlackPlayer"));
	}

	[Fact]
	public void TouchingABlockEndsTheRunKeepingTheFirstTime() {
		StartMusic();
		audio.time = 1.3f;
		HitWhitePlayer();
		Assert.True(game.death);
		Assert.Equal("You have survived 1 second", Text("DeadlyPanel"));
		Assert.False(audio.isPlaying);
		GameObject[] before = Blocks();
		Engine.Run(1);
		// After death no block is spawned, whatever the frames run.
		Assert.Empty(Blocks().Except(before));
		HitWhitePlayer();
		Assert.Equal("You have survived 1 second", Text("DeadlyPanel"));
	}

	[Fact]
	public void PlaybackPastTheSongShowsCongratsAndStopsMusic() {
		StartMusic();
		audio.time = 226.5f;
		Engine.Run(0);
		Assert.NotNull(GameObject.Find("CongratsPanel"));
		Assert.False(audio.isPlaying);
	}

	[Fact]
	public void ReloadRebuildsTheSceneAfterDeathAndGameQuitGoesToMenu() {
		StartMusic();
		HitWhitePlayer();
		// RELOAD is held for one frame, whose flush rebuilds the scene, so a new GameManager is
		// found.
		Press("RELOAD", 0);
		Assert.NotSame(manager, GameObject.Find("GameManager"));
		Assert.False(GameObject.Find("GameManager").GetComponent<GameManager>().death);
		Assert.Equal("Are You Ready?", Text("ReadyText"));
		GameObject.Find("GameManager").SendMessage("GameQuit");
		// The frame's opening flush performs the load that GameQuit asked for.
		Engine.Run(0);
		Assert.Null(GameObject.Find("GameManager"));
		Assert.NotNull(GameObject.Find("Mainmenu"));
	}
}
