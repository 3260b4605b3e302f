// Stand-in for the Music timing class, outside code that no registry serves: a component that
// reads its source's time each frame and tells when a new beat or bar began.
using System;
using UnityEngine;

public class Music : MonoBehaviour {
	public class Section {
		public int UnitsPerBeat, UnitsPerBar;
		public double Tempo_;
	}

	static Music current;
	Section section = new Section();
	AudioSource source;
	int beat, bar;
	bool beatChanged, barChanged;

	public static Section CurrentSection { get { return current.section; } }

	void Awake() { current = this; }

	public void SetSection(int unitsPerBeat, int unitsPerBar, double tempo) {
		section = new Section { UnitsPerBeat = unitsPerBeat, UnitsPerBar = unitsPerBar, Tempo_ = tempo };
	}

	// Starts the source at once, as nothing else plays; transpose 0 keeps the pitch.
	public static void QuantizePlay(AudioSource source, int transpose) {
		current.source = source;
		current.beat = current.bar = -1;
		source.Play();
	}

	public static bool IsJustChangedBeat() { return current.beatChanged; }
	public static bool IsJustChangedBar() { return current.barChanged; }
	public static void Stop() { current.source?.Stop(); }
	public static void Pause() { current.source?.Pause(); }

	void Update() {
		beatChanged = barChanged = false;
		if (source == null || !source.isPlaying) return;
		int units = (int)Math.Floor(source.time * section.Tempo_ / 60 * section.UnitsPerBeat);
		int newBeat = units / section.UnitsPerBeat, newBar = units / section.UnitsPerBar;
		beatChanged = newBeat != beat;
		barChanged = newBar != bar;
		beat = newBeat;
		bar = newBar;
	}
}
