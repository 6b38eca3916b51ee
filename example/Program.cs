// Starts the game: builds the scene, shows the screen, then reads one command a line from standard
// input (tap, drag, type, wait, enter, leave, hit, send, show; see the README).
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		int width = args.Length > 1 ? int.Parse(args[0]) : 480;
		int height = args.Length > 1 ? int.Parse(args[1]) : 320;
		Host host = new Host(width, height);
		Host.Show();
		string line;
		while ((line = Console.ReadLine()) != null) {
			try {
				host.Run(line);
			} catch (Exception e) {
				Console.WriteLine("Exception: " + e);
			}
		}
	}
}
