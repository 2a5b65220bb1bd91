using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for the tests: a fresh world with a main camera, and the player's taps and
/// drags fed to the engine as touches. Scenes are built by the tests as a scene file would.
/// </summary>
public abstract class Scene
{
	protected Scene()
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
		File.Delete(PlayerPrefs.path);
		Host.Reset();
		GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(0f, 0f, -10f);
	}

	/// <summary>A new object at (x, y) carrying T.</summary>
	protected static T Make<T>(string name, float x = 0f, float y = 0f) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0f);
		return go.AddComponent<T>();
	}

	/// <summary>A new object at (x, y) with a trigger box, carrying T.</summary>
	protected static T Touchable<T>(string name, float x = 0f, float y = 0f) where T : Component, new()
	{
		T t = Make<T>(name, x, y);
		t.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
		return t;
	}

	/// <summary>Gives every unset public GameObject, Transform or engine component field a fresh object, as a scene would.</summary>
	protected static T Fill<T>(T c) where T : Component
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type t = f.FieldType;
			if (f.GetValue(c) is UnityEngine.Object o && o != null) continue;
			if (t == typeof(GameObject)) f.SetValue(c, new GameObject(f.Name));
			else if (t == typeof(Transform)) f.SetValue(c, new GameObject(f.Name).transform);
			else if (typeof(Component).IsAssignableFrom(t) && t.Assembly == typeof(Component).Assembly && !t.IsAbstract)
				f.SetValue(c, Add(new GameObject(f.Name), t));
		}
		return c;
	}

	/// <summary>AddComponent for a type known only at run time.</summary>
	protected static Component Add(GameObject go, Type t)
	{
		return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(go, null);
	}

	protected static void Run(float seconds) { Host.Advance(seconds); }

	/// <summary>A tap: the finger goes down on the object and lifts in the next frame.</summary>
	protected static void Tap(GameObject go) { Tap(go.transform.position); }
	protected static void Tap(Vector3 world)
	{
		Host.TouchDown(Host.ToScreen(world));
		Host.Advance(0.02f);
		Host.TouchUp();
		Host.Advance(0.02f);
	}

	/// <summary>Picks the object up, moves it to the point, holds it there, then lifts the finger.</summary>
	protected static void Drag(GameObject go, Vector3 to, float hold = 0.2f)
	{
		Host.TouchDown(Host.ToScreen(go.transform.position));
		Host.Advance(0.02f);
		Host.TouchMove(Host.ToScreen(to));
		Host.Advance(hold);
		Host.TouchUp();
		Host.Advance(0.02f);
	}
	protected static void Drag(GameObject go, GameObject onto, float hold = 0.2f) { Drag(go, onto.transform.position, hold); }
}
