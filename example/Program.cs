// The host's part: starts at the splash scene and reads one command a line until input ends.
using System;
using UnityEngine;

PlayerPrefs.UseFile("playerprefs.txt");
var shell = new Shell(Console.Out);
shell.Start();
string line;
while ((line = Console.ReadLine()) != null) shell.Do(line);
