// The start: plays the Unity engine's part for AMenu. It creates the bridge as the game does, then
// sends each input line "method [argument]" to the AMenu GameObject, as the plug-in's
// UnitySendMessage does, with one Update after each, until input ends or play stops.
using System;
using UnityEngine;

Application.isPlaying = true;
AMenu.CreateInstance();
GameObject menu = AMenu.mInstance.gameObject;
menu.SendMessage("Start");
menu.SendMessage("Update");
string line;
while (Application.isPlaying && (line = Console.ReadLine()) != null)
{
	string[] parts = line.Trim().Split(' ', 2);
	menu.SendMessage(parts[0], parts.Length > 1 ? parts[1] : null);
	menu.SendMessage("Update");
}
