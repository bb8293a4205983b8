/*
 * Passes each input line to one Game and prints its replies, until "quit" or end of input.
 */
using System;

var game = new Game();
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    if (Console.IsInputRedirected) Console.WriteLine("> " + line);
    foreach (var said in game.Do(line)) Console.WriteLine(said);
}
