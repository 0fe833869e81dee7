// The start: plays Unity's part for the game. It loads scene 0 and runs the frames that the
// commands on standard input ask for, printing every log line, every call the game makes to the
// native side and every scene load.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Engine.SceneLoaded += (index, name) => Console.WriteLine("[scene] " + index + " " + name);
		Boot.Start(new NativeAndroid.Activity { echo = true });
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			if (!Commands.Run(line))
				break;
		}
	}
}
