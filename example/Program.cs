// Starts the game: builds the scene, shows the screen, then reads one command a line from standard
// input (tap, drag, type, wait, enter, leave, hit, send, show; see the README). With "balls" first,
// the scene is the test balls' one.
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		bool balls = args.Length > 0 && args[0] == "balls";
		int size = balls ? 1 : 0;
		int width = args.Length > size + 1 ? int.Parse(args[size]) : 480;
		int height = args.Length > size + 1 ? int.Parse(args[size + 1]) : 320;
		Host host = new Host(width, height, balls);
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
