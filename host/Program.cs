// The start: registers the scene table, loads the first scene, then reads one command a line
// and prints the screen after each.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main (string[] args)
	{
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		Application.persistentDataPath = Environment.GetEnvironmentVariable ("PARENT_DATA_DIR") ??
			Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "parentgame");
		Scenes.Register ();
		Shell shell = new Shell ();
		Console.Write (shell.Start ());
		string line;
		while (!Engine.quitRequested && (line = Console.ReadLine ()) != null) {
			Console.Write (shell.Execute (line));
		}
		return 0;
	}
}
