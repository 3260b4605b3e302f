using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The host: loads "Menu", runs a frame, then takes one command a line until input ends or the game quits.
Scenes.Register();
Engine.Start("Menu");
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null) {
	string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	switch (word.Length == 0 ? "" : word[0]) {
	case "send" when word.Length > 2:
		// The newest of that name, as a button of the scene now loaded is tied to its own objects.
		GameObject target = Engine.Objects.LastOrDefault(g => g.name == word[1]);
		if (target == null) {
			Console.WriteLine("no active object " + word[1]);
			break;
		}
		target.SendMessage(word[2], word[3..]);
		Engine.Run(0);
		break;
	case "press" when word.Length > 1:
		Input.Hold(word[1]);
		Engine.Run(word.Length > 2 ? float.Parse(word[2], CultureInfo.InvariantCulture) : 0);
		Input.Release(word[1]);
		break;
	case "wait" when word.Length > 1:
		Engine.Run(float.Parse(word[1], CultureInfo.InvariantCulture));
		break;
	case "show":
		foreach (GameObject g in Engine.Objects) {
			Text text = g.GetComponent<Text>();
			Image image = g.GetComponent<Image>();
			Console.WriteLine(g.name + " " + g.tag + " " + g.transform.position + " " + g.transform.localScale + (text != null ? " \"" + text.text + "\"" : image != null ? " fill " + image.fillAmount : ""));
		}
		break;
	default:
		Console.WriteLine("commands: send OBJECT MESSAGE [ARG], press BUTTON [SECONDS], wait SECONDS, show");
		break;
	}
}
