// Stand-in for iTween, outside tweening code that no registry serves: only ScaleTo, MoveTo and
// Stop. Each tween is a component on its target that moves the scale or position linearly.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	bool scale, begun, stopped;
	Vector3 from, to;
	float time, delay, elapsed;

	// Keys x, y, time and an optional delay.
	public static void ScaleTo(GameObject target, Hashtable args) {
		Begin(target, true, new Vector3(Convert.ToSingle(args["x"]), Convert.ToSingle(args["y"]), 0), Convert.ToSingle(args["time"]), Convert.ToSingle(args["delay"] ?? 0f));
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) {
		Begin(target, false, position, time, 0);
	}

	// Ends the running tweens of that object alone.
	public static void Stop(GameObject target) {
		foreach (iTween t in target.components.OfType<iTween>()) {
			t.stopped = true;
			Destroy(t);
		}
	}

	static void Begin(GameObject target, bool scale, Vector3 to, float time, float delay) {
		iTween t = target.AddComponent<iTween>();
		t.scale = scale;
		t.to = to;
		t.time = time;
		t.delay = delay;
	}

	void Update() {
		if (stopped || (delay -= Time.deltaTime) > 0) return;
		if (!begun) {
			begun = true;
			from = scale ? transform.localScale : transform.position;
			if (scale) to.z = from.z;
		}
		elapsed += Time.deltaTime;
		float k = Math.Min(1, elapsed / time);
		Vector3 v = new Vector3(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k);
		if (scale) transform.localScale = v; else transform.position = v;
		if (k >= 1) Destroy(this);
	}
}
