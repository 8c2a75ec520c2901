// Test helper: starts the program as the host does, from a fresh game state.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	public static void Start()
	{
		typeof(GameManager).TypeInitializer.Invoke(null, null);
		GameHost.Start();
	}

	public static void Load(string scene)
	{
		Engine.LoadScene(scene);
		Engine.Frame();
		Engine.Frame();
	}

	public static void Wait(float seconds) { Engine.Run(seconds); }

	public static void Tap(string name, int n = 1) { Assert.True(GameHost.Tap(name, n), "no button " + name); }

	public static GameObject Find(string name) { return Engine.AllObjects().FirstOrDefault(g => g.name == name); }

	public static T Get<T>() where T : Component
	{
		return Engine.AllObjects().Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
	}
}
