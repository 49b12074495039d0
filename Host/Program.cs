/*
 * The start program: sets the screen (WIDTHxHEIGHT, default 480x800), loads the start scene and
 * reads commands from standard input, one a line, until end of input or quit.
 */
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		string[] size = (args.Length > 0 ? args[0] : "480x800").Split('x');
		Commands.Start(int.Parse(size[0]), int.Parse(size[1]));
		string line;
		while (!Commands.Ended && (line = Console.ReadLine()) != null)
			Commands.Run(line);
		return 0;
	}
}
