// The start: does the host's part of Unity's engine, playing the game on typed commands.
using System;
using UnityEngine;

Host.Start();
string line;
while (!Engine.Quit && (line = Console.ReadLine()) != null)
{
    Host.Command(line);
}
