using System;

/// <summary>The start: builds the game's scene, loads it and takes a person's commands from standard input.</summary>
class Program
{
	static void Main()
	{
		Host.Start();
		new Host(Console.Out).Run(Console.In);
	}
}
