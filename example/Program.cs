// Plays the game from typed commands, one a line; see README.md.
using System;

bool quit = false;
// Exit raises quitting. The loop then stops, as it also does at the end of input.
UnityEngine.Application.quitting += () => quit = true;
Host.Start();
string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    Host.Command(line);
}
