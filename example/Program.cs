// The host's part for the game's first screens, as the Unity player and the scene files would do
// it: builds the splash and the Home scene's objects, runs the loop and feeds two taps. Every
// change printed below is made by the game's own scripts running in the engine stand-in.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

static class Program
{
	static AudioClip Clip(string name, float seconds) { return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false); }

	static T Make<T>(string name, float x, float y, bool touchable = false) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0f);
		if (touchable) go.AddComponent<BoxCollider2D>().size = new Vector2(2f, 2f);
		return go.AddComponent<T>();
	}

	static void Tap(GameObject go)
	{
		Console.WriteLine("[tap] " + go.name);
		Host.TouchDown(Host.ToScreen(go.transform.position));
		Host.Advance(0.02f);
		Host.TouchUp();
		Host.Advance(0.02f);
	}

	static void Main()
	{
		// A fresh install: no saved "sound" choice yet.
		File.Delete(PlayerPrefs.path);

		// The splash scene: a source with the studio's jingle and the game's intro script.
		AudioSource jingle = null;
		Host.AddScene("Splash", () =>
		{
			jingle = Make<AudioSource>("intro", 0f, 0f);
			jingle.clip = Clip("jingle", 2f);
			jingle.gameObject.AddComponent<intro>();
		});

		// The Home scene: the game's sound manager, the sound switch and the Play button.
		Button_Sound sound = null;
		Home_Button_Play play = null;
		Host.AddScene("Home", () =>
		{
			GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
			cam.AddComponent<Camera>();
			cam.transform.position = new Vector3(0f, 0f, -10f);
			AudioManager audio = Make<AudioManager>("AudioManager", 0f, 0f);
			audio.effect = new[] { Clip("pop", 0.3f), Clip("click", 0.3f) };
			sound = Make<Button_Sound>("Button_Sound", -7f, 4f, true);
			sound.gameObject.AddComponent<SpriteRenderer>();
			sound.bg_sound = Make<AudioSource>("bg_music", 0f, 0f);
			sound.bg_sound.clip = Clip("home_music", 30f);
			sound.bg_sound.loop = true;
			sound.sp = new[] { new Sprite { name = "icon_sound_on" }, new Sprite { name = "icon_sound_off" } };
			play = Make<Home_Button_Play>("Home_Button_Play", 0f, -1f, true);
		});

		Host.LoadScene("Splash");
		while (Application.loadedLevelName != "Home" && Time.time < 10f) Host.Advance(0.02f);
		Console.WriteLine("  the splash played " + string.Join(", ", jingle.played.Select(c => "'" + c.name + "'")));
		Console.WriteLine("Home opened at " + Time.time.ToString("0.00") + " s");
		Host.Advance(0.1f);
		Console.WriteLine("  sound pref " + PlayerPrefs.GetInt("sound", 1) + ", music playing " + sound.bg_sound.isPlaying + ", icon " + sound.GetComponent<SpriteRenderer>().sprite.name);

		Tap(sound.gameObject);
		Console.WriteLine("  sound pref " + PlayerPrefs.GetInt("sound", 1) + ", listener volume " + AudioListener.volume
			+ ", music playing " + sound.bg_sound.isPlaying + ", icon " + sound.GetComponent<SpriteRenderer>().sprite.name);

		AudioSource[] sources = AudioManager.ins.GetComponents<AudioSource>();
		Tap(play.gameObject);
		AudioClip effect = sources.SelectMany(s => s.played).LastOrDefault();
		Console.WriteLine("  effect played: " + (effect == null ? "none" : effect.name) + ", scene now " + Application.loadedLevelName);
		Console.WriteLine("scenes opened: " + string.Join(" -> ", Host.loadedScenes) + (Host.errors.Count > 0 ? ", script errors " + Host.errors.Count : ""));
	}
}
