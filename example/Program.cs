using System;
using UnityEngine;

// The start: does Unity's part for the game's scripts. It builds the menu scene, runs frames and
// gives the input a player would, then builds level 2, as loading it would, and plays it.

var menu = Scenes.Menu();
void Show (string input){
	Console.WriteLine($"{input,-24} quit dialog {menu.Isdialog}, help {menu.helpdialog}, level map {menu.levelshow}, "
		+ $"muted {menu.GetComponent<AudioSource>().mute}, level {Application.loadedLevel}");
}
Engine.Run(0.1f);
Show("menu");
Engine.Press(KeyCode.Escape); Engine.Run(); Show("Escape");
Engine.Press(KeyCode.Escape); Engine.Run(); Show("Escape");
menu.Sound(); Engine.Run(); Show("Sound button");
menu.Helps(); Engine.Run(); Show("Help button");
menu.HelpBack(); Engine.Run(); Show("Help back button");
menu.PlayGame(); Engine.Run(); Show("Play button");
// On an 800 x 480 screen the map's items are 90 x 70: level 3 at (340, 160), level 2 at (180, 160).
Engine.Click(385, 195); Engine.Run(); Show("click level 3 (locked)");
Engine.Click(225, 195); Engine.Run(); Engine.Run(); Show("click level 2");
Console.WriteLine($"loading indicator started: {Handheld.activityIndicator}");

// Loading level 2: Unity unloads the menu scene and builds the level's.
Engine.Reset();
Console.WriteLine("level 2 loaded");
var player = Scenes.Player();
var beasts = new MonoBehaviour[] {
	Scenes.Beast<carnotaurus>(player, -40, 80),
	Scenes.Beast<spinosaurus>(player, 40, 150),
	Scenes.Beast<stegosaurus>(player, 20, 60),
	Scenes.Beast<triceratops>(player, -20, 90),
	Scenes.Beast<dianasor_script>(player, 0, 27),
};
var flyer = Scenes.Flyer();

string Next (){ return flyer.pA ? "flyingpointA" : flyer.pB ? "flyingpointB" : "flyingpointC"; }
void Play (float seconds){
	for (int frame = 0; frame < seconds * 50; frame++){
		var next = Next();
		Engine.Run();
		if (Next() != next)
			Console.WriteLine($"  flyer reached {next} at {flyer.transform.position}, now heading to {Next()}");
	}
	Console.WriteLine($"at {Time.time:F1} s: score {gui_script.currentscore}, health {gui_script.HEALTH}, "
		+ $"flyer at {flyer.transform.position} heading to {Next()}");
	foreach (var beast in beasts)
		Console.WriteLine(beast ? $"  {beast.GetType().Name,-16} {beast.GetComponent<Animation>().playing,-9} "
			+ $"{Vector3.Distance(beast.transform.position, player.position),5:F1} from the player" : $"  {beast.GetType().Name,-16} gone");
}
void Shoot (int beast, int hits){
	Console.WriteLine($"{hits} bullets hit the {beasts[beast].GetType().Name}");
	for (int hit = 0; hit < hits; hit++)
		Scenes.Shoot(beasts[beast]);
}

Play(1);
Shoot(0, 10);
Play(1);
Shoot(2, 1);
Play(3);
Shoot(4, 5);
Play(1);
Play(6);
