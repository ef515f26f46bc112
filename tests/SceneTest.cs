using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time, each from a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest : IDisposable
{
	protected const float Frame = 1f / 30;
	protected GameObject game;
	protected readonly StringWriter console = new StringWriter();

	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		GoogleIAB.paid.Clear();
		SaveGame.TotalDzbaneksNo = 0;
		SaveGame.PublishedDzbaneksNo = 0;
		SaveGame.MaxMail = 0;
		Console.SetOut(console);
		Load();
	}

	protected void Load()
	{
		if (game != null)
			UnityEngine.Object.Destroy(game);
		game = Scene.Load();
		Run(1);
	}

	protected static void Run(int frames)
	{
		for (int i = 0; i < frames; i++)
			EngineLoop.RunFrame(Frame);
	}

	public virtual void Dispose()
	{
		UnityEngine.Object.Destroy(game);
	}
}
