// Test helper: starts the program as the host does, from a fresh game state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	// The game's static state as it stands before any test, put back before each.
	static readonly List<(FieldInfo, object)> fresh = typeof(GameManager).GetFields(BindingFlags.Static | BindingFlags.Public)
		.Concat(typeof(DataController).GetFields(BindingFlags.Static | BindingFlags.Public))
		.Where(f => !f.IsLiteral).Select(f => (f, Copy(f.GetValue(null)))).ToList();

	static object Copy(object v)
	{
		if (v is Array a) { a = (Array)a.Clone(); for (int i = 0; i < a.Length; i++) a.SetValue(Copy(a.GetValue(i)), i); return a; }
		if (v is IList l) return Activator.CreateInstance(v.GetType(), l);
		return v;
	}

	public static void Start()
	{
		foreach (var (f, v) in fresh) f.SetValue(null, Copy(v));
		GameHost.Start();
		NoError();
	}

	// The engine logs a script's exception and goes on, as Unity does; a test fails on any.
	public static void NoError() { Assert.Empty(Engine.errors); }

	public static void Load(string scene)
	{
		Engine.LoadScene(scene);
		Engine.Frame();
		Engine.Frame();
		NoError();
	}

	// Enters a battle as the loading screen would, past the first battle's tutorial by default.
	public static UIGamePlayController Battle(int stage, int tutorial = 2)
	{
		Start();
		GameManager.Tutorial = tutorial;
		GameManager.stage = stage;
		Load("GamePlay");
		return Get<UIGamePlayController>();
	}

	public static EnemyController Enemy(int id, float x)
	{
		var e = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Enemy/" + id), new Vector3(x, 0.2f, 0), Quaternion.identity);
		GameManager.Enemy.Add(e);
		return e.GetComponent<EnemyController>();
	}

	// An enemy that stands still and never strikes (so it can't knock the hero down mid-test).
	public static EnemyController Dummy(float x)
	{
		var e = Enemy(14, x);
		e.speed = 0;
		e.rangeAttack = 0;
		return e;
	}

	public static void Kill(EnemyController e) { e.gethit_damage(999999, 0, 0, 0, false); }

	public static void KillAll() { foreach (var e in GameManager.Enemy.ToArray()) Kill(e.GetComponent<EnemyController>()); }

	public static void Wait(float seconds) { Engine.Run(seconds); NoError(); }

	public static void Tap(string name, int n = 1) { Assert.True(GameHost.Tap(name, n), "no button " + name); NoError(); }

	public static GameObject Find(string name) { return Engine.AllObjects().FirstOrDefault(g => g.name == name); }

	public static T Get<T>() where T : Component
	{
		return Engine.AllObjects().Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
	}
}
