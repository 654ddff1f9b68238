using System;

class Program
{
	static void Main()
	{
		Console.WriteLine("the scene is built in the next step");
	}
}
