// The start: registers the scenes, loads the first (or the one named), then runs the commands on standard input.
using System;
using UnityEngine;

Game.Start(args.Length > 0 ? args[0] : "GameMenuScene");
for (string line; !Engine.quit && (line = Console.ReadLine()) != null;) Game.Run(line);
if (Engine.quit) Console.WriteLine("The game quit.");
