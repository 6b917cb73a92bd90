using System;
using UnityEngine;

// The start: does the engine's part. It loads MainMenu and runs one frame after each typed command.
Game.Start();
string line;
while ((line = Console.ReadLine()) != null && Game.Do(line)) {
}
if (!Application.isPlaying)
	Console.WriteLine("the game quit");
