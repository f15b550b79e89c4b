using System;
using System.Linq;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh host scene for each test, with its own save folder and a fixed random seed, played with the
// host's commands. The output of those commands (look, sounds, analytics) is what Run returns.
public sealed class Play : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	public readonly string Folder = Directory.CreateTempSubdirectory("play").FullName;

	public Play(Action beforeStart = null)
	{
		Application.persistentDataPath = Folder;
		Console.SetOut(output);
		Console.SetError(TextWriter.Null);
		beforeStart?.Invoke();
		UnityEngine.Random.InitState(7);
		Scene.Build();
		Engine.Frame();
	}

	public string Run(params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string command in commands)
		{
			Program.Run(command);
		}
		return output.ToString().Substring(from);
	}

	public T Get<T>(string name = "MainGameLogic")
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	// The newest object of that name, shown or not.
	public GameObject Object(string name)
	{
		return Engine.Objects.Last(o => o.name == name);
	}

	public string Stat(string key)
	{
		return Get<GameStats>().getStat(key);
	}

	public void Set(string key, string value)
	{
		Get<GameStats>().setStat(key, value);
	}

	// A text from the Dialogs as look prints it.
	public string Says(string text)
	{
		return text.Replace("[PLAYER]", Stat("player_name")).Replace("\n", " ");
	}

	public Dialogs Dialogs { get { return Get<Dialogs>(); } }

	// Fixes the random sequence at the first seed whose next draw is the wanted one.
	public void Seed(Func<bool> wanted)
	{
		int seed = 0;
		while (true)
		{
			UnityEngine.Random.InitState(seed);
			if (wanted())
			{
				UnityEngine.Random.InitState(seed);
				return;
			}
			seed++;
		}
	}

	// A new game for Hans without the rules, with the clock running from 07:01 of day 1.
	public void NewGame()
	{
		Run("click Weiter", "click Neues Spiel", "type PName Hans", "click Los", "click A2");
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.Empty(Engine.Errors);
		Directory.Delete(Folder, true);
	}
}
