using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The host's part shared by the level scenes: the services every level holds and small object builders.</summary>
public abstract class LevelScene : Scene
{
	protected readonly AudioManager sound;
	protected readonly GameObject boxFinish;

	/// <summary>AudioManager (seven clips per group, one per voice), GM_Particle (six effects) and GM_Complete_Level with its hidden finish box.</summary>
	protected LevelScene()
	{
		sound = Make<AudioManager>("AudioManager");
		sound.ui = Clips(7); sound.effect = Clips(7); sound.done = Clips(7);
		sound.hoan_thanh = Clips(1); sound.khen = Clips(1); sound.che = Clips(1);
		GM_Particle fx = Make<GM_Particle>("GM_Particle");
		fx.particles = Gos(6);
		foreach (GameObject p in fx.particles) Host.AddResource("fx/" + p.name, p); // prefabs: out of the world
		boxFinish = Make<GM_Complete_Level>("GM_Complete_Level").boxFinish = new GameObject("boxFinish");
		boxFinish.SetActive(false);
	}

	/// <summary>The level has ended: its finish box shows and nothing threw.</summary>
	protected void AssertCompleted()
	{
		Assert.True(boxFinish.activeSelf);
		Assert.Empty(Host.errors);
	}

	/// <summary>How often the negative reaction has played.</summary>
	protected int Che() { return sound.GetComponents<AudioSource>().Sum(s => s.played.Count(c => c == sound.che[0])); }

	protected static AudioClip Clip(float seconds = 1f) { return AudioClip.Create("clip", (int)(seconds * 44100), 1, 44100, false); }
	protected static AudioClip[] Clips(int n, float seconds = 1f) { return Enumerable.Range(0, n).Select(i => Clip(seconds)).ToArray(); }
	protected static GameObject[] Gos(int n, bool active = true)
	{
		return Enumerable.Range(0, n).Select(i => { GameObject g = new GameObject("go" + i); g.SetActive(active); return g; }).ToArray();
	}
	protected static Transform[] Ts(int n) { return Gos(n).Select(g => g.transform).ToArray(); }
	protected static Transform Pt(float x, float y)
	{
		Transform t = new GameObject("pt").transform;
		t.position = new Vector3(x, y, 0f);
		return t;
	}

	/// <summary>An Animator whose first clip lasts a second (the characters' talk).</summary>
	protected static Animator Talker(GameObject go)
	{
		Animator a = go.AddComponent<Animator>();
		a.runtimeAnimatorController.animationClips = new[] { new AnimationClip { length = 1f } };
		return a;
	}

	/// <summary>A tapped or dragged item carrying T (filled): trigger box, body, sprite and a stopped Animator, tagged for its target.</summary>
	protected static T Item<T>(string name, float x, float y, Transform parent = null, string tag = "Untagged", bool script = true, bool box = true) where T : Behaviour, new()
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.SetParent(parent);
		go.transform.position = new Vector3(x, y, 0f);
		go.AddComponent<BoxCollider2D>().isTrigger = true;
		go.GetComponent<Collider2D>().enabled = box;
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<Animator>().enabled = false;
		T t = Fill(go.AddComponent<T>());
		t.enabled = script;
		return t;
	}

	/// <summary>A drop target carrying T (filled): a trigger box and no body.</summary>
	protected static T Target<T>(string name, float x, float y, Transform parent = null, bool active = false, bool box = true) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent);
		go.transform.position = new Vector3(x, y, 0f);
		go.AddComponent<BoxCollider2D>().isTrigger = true;
		go.GetComponent<Collider2D>().enabled = box;
		T t = Fill(go.AddComponent<T>());
		go.SetActive(active);
		return t;
	}

	protected static T Gm<T>(Transform parent) where T : Component, new()
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.transform.SetParent(parent);
		return go.AddComponent<T>();
	}
}
