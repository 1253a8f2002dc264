// The start: Unity's part in a console. One line of input at a time: an empty line clicks, "esc" presses
// Escape, "walk" walks to the end of the newest segment, anything else ("wait") lets one second pass.
// After each line, one line of state. Escape or the end of input ends it.
using System;
using UnityEngine;

Game.Start();
string line;
while (!Application.quit && (line = Console.ReadLine()) != null) {
	if (line == "") Input.mouseDown = true;
	if (line == "esc") Input.keyDown = KeyCode.Escape;
	if (line == "walk" && GameObject.Find("Player") != null) Game.Walk();
	else Game.Run(1);
	Console.WriteLine(Game.State());
}
