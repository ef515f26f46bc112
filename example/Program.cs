/*
 * Drives the scene from standard input. It loads the scene and runs one frame, then reads each
 * line: the first word picks an action on the mouse, the store or the game service, and one frame
 * runs, or as many frames as the wait command's seconds need. Press and release lines then print
 * the state of touch zero.
 */
using System;
using UnityEngine;

// The engine's part: loads the scene, then runs a frame for each line of standard input, at 30 frames a second.
public static class Program
{
	const float Frame = 1f / 30;

	public static void Main()
	{
		Scene.Load();
		EngineLoop.RunFrame(Frame);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			string command = words.Length > 0 ? words[0] : "";
			int frames = 1;
			switch (command)
			{
				case "press":
					Input.SetMouse(new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0), true);
					break;
				case "release":
					Input.SetMouse(Input.mousePosition, false);
					break;
				case "buy":
					IAPStore.singleton.BuyItem(int.Parse(words[1]));
					break;
				case "restore":
					IAPStore.singleton.restoreCompletedTransactions();
					break;
				case "left":
					Console.WriteLine("itemsLeftToBuy: " + IAPStore.singleton.itemsLeftToBuy());
					break;
				case "score":
					GameCenterObject.instance.SubmitHighscore(words[1], int.Parse(words[2]));
					break;
				case "leaderboards":
					GameCenterObject.instance.ShowLeaderBoards();
					break;
				case "achievements":
					GameCenterObject.instance.ShowAchievements();
					break;
				case "wait":
					// Seconds become whole frames: wait 1 gives round(1 / (1/30)) = 30 frames, and
					// wait 0.01 rounds to 0, so no frame runs.
					frames = (int)Math.Round(float.Parse(words[1]) / Frame);
					break;
			}
			for (int i = 0; i < frames; i++)
			{
				EngineLoop.RunFrame(Frame);
			}
			if (command == "press" || command == "release")
			{
				Console.WriteLine("ButtonDown " + Input3.ButtonDown(0) + ", Button " + Input3.Button(0) + ", ButtonUp " + Input3.ButtonUp(0));
			}
		}
	}
}
