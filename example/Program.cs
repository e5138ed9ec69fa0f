using System;
using UnityEngine;

// The host: builds the home scene, then plays one command a line from standard input.
Scenes.Register();
Host.Load("home");
string line;
while ((line = Console.ReadLine()) != null) Commands.Run(line);
