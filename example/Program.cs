// The start: plays the engine's part for the game's scripts (see README).
using System;

Scene.Load();
VoodooSauce.Initialize();
Console.Write(Scene.Command("wait 0"));

string line;
while ((line = Console.ReadLine()) != null) Console.Write(Scene.Command(line));
