/*
 * Drives the game's non-level screens through the Scene base class: each test builds the objects a
 * scene file would hold, gives unset engine fields fresh objects with Fill, advances simulated
 * time with Run, and feeds taps, key presses and scene loads through Host. It then checks active
 * flags, positions, played clips, loaded scene names and saved preferences. The character popup
 * tests share the popup, box and listed fields, so Popup must run before AssertClosed. The base
 * constructor deletes the prefs file and resets Host, so each test starts with no saved preference
 * and no loaded scenes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The screens outside the levels: splash, story intro, home, sound, settings, more games, character popup.</summary>
public class ScreensTests : Scene
{
	/// <summary>
	/// Makes n mono clips at 44100 Hz named name plus index, each seconds*44100 samples long;
	/// Clips("nv", 10, 0.5f) gives nv0..nv9 of 22050 samples, and the timing asserts below count on
	/// these lengths.
	/// </summary>
	static AudioClip[] Clips(string name, int n, float seconds)
	{
		return Enumerable.Range(0, n).Select(i => AudioClip.Create(name + i, (int)(seconds * 44100), 1, 44100, false)).ToArray();
	}

	/// <summary>
	/// Builds a bare object at (x, y, 0), left inactive when active is false, so a test can see the
	/// code under test switch it on.
	/// </summary>
	static GameObject At(string name, float x, float y, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0f);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Builds an AudioManager with six ui clips and two effect clips of 0.3 s each; the tests name
	/// sounds by index: ui[0] for clicks, ui[1] for the settings slide, effect[1] for play.
	/// </summary>
	static AudioManager Audio()
	{
		AudioManager a = Make<AudioManager>("AudioManager");
		a.ui = Clips("ui", 6, 0.3f);
		a.effect = Clips("effect", 2, 0.3f);
		return a;
	}

	/// <summary>
	/// Sums how often clip c appears in the played list of every AudioSource on the manager, so the
	/// count holds whichever source played it.
	/// </summary>
	static int Played(AudioManager a, AudioClip c)
	{
		return a.GetComponents<AudioSource>().Sum(s => s.played.Count(p => p == c));
	}

	[Fact]
	public void SplashPlaysItsSoundAt1_5sAndOpensHomeAt5s_GMHomeThenOpensHomeAfterItsClip()
	{
		AudioSource sound = Make<AudioSource>("intro");
		sound.clip = Clips("intro", 1, 1f)[0];
		sound.gameObject.AddComponent<intro>();
		// This builder runs when Home loads; Fill gives intro_pub a fresh GameObject, so the
		// AudioSource can be added to it.
		Host.AddScene("Home", () =>
		{
			GM_Home home = Fill(Make<GM_Home>("GM_Home"));
			home.intro_pub.AddComponent<AudioSource>().clip = Clips("intro_pub", 1, 2f)[0];
		});

		Run(2.4f);
		Assert.True(sound.isPlaying);
		Run(0.2f);
		Assert.False(sound.isPlaying);
		Run(2.3f);
		Assert.Empty(Host.loadedScenes);
		Run(0.2f);
		Assert.Equal(new[] { "Home" }, Host.loadedScenes);
		Run(1.8f);
		Assert.Single(Host.loadedScenes);
		Run(0.3f);
		Assert.Equal(new[] { "Home", "home" }, Host.loadedScenes);
	}

	[Fact]
	public void StoryIntroRunsDialoguesLisaTheLetterAndTheLastDialogues_ThenHandsOnToLoading()
	{
		Audio();
		// The intro ends by handing on through these: at the end the loading panel is active and
		// sceneToLoad is "Lv1".
		Make<GM_Particle>("GM_Particle").particles = new[] { new GameObject("burst") };
		GM_Complete_Level end = Fill(Make<GM_Complete_Level>("GM_Complete_Level"));
		end.nextScene = "Lv1";
		Loading loading = Fill(Make<Loading>("Loading"));
		loading.loadingPanel.SetActive(false);
		GM_Intro intro = Fill(Make<GM_Intro>("GM_Intro"));
		AudioSource voice = intro.gameObject.AddComponent<AudioSource>();
		Animator lisa = intro.lisa.AddComponent<Animator>();
		intro.nv_noi = Clips("nv", 10, 0.5f);
		// Seven hidden dialogue items and seven anchors at (i, 2); at 1.3 s item 0 is shown and
		// the dialog box sits on anchor 0 at (0, 2).
		intro.item_dialog = Enumerable.Range(0, 7).Select(i => At("item" + i, 0, 0, false)).ToArray();
		intro.trans_dialog = Enumerable.Range(0, 7).Select(i => At("trans" + i, i, 2).transform).ToArray();
		intro.dialog.transform.localScale = intro.la_thu.transform.localScale = Vector3.zero;
		intro.bg_popup.SetActive(false);

		// Each dialogue takes 2.3 s with 0.5 s clips: bubble 0.5, caption 0.5, voice 0.5, hide 0.5 + 0.3.
		Run(1.3f);
		Assert.Equal("NOICHUYEN", intro.nhan_vat.state.GetCurrent(0).AnimationName);
		Assert.True(intro.item_dialog[0].activeSelf);
		Assert.Equal(new Vector3(0, 2, 0), intro.dialog.transform.position);
		// At 8.7 s Lisa stands at local x 2.85 and has the "noi" trigger.
		Run(7.4f);
		Assert.Equal(2.85f, intro.lisa.transform.localPosition.x, 3);
		Assert.Equal("noi", lisa.trigger);
		Run(2f);
		Assert.True(intro.bg_popup.activeSelf);
		// This passes for an unset field and, through Unity's overloaded ==, for a destroyed
		// object; at 10.7 s the popup background is shown with no errors logged.
		Assert.True(intro.la_thu_tren_tay == null);
		Assert.Empty(Host.errors);
		Run(6.5f);
		// By 17.2 s the voice has played clips 0 to 4, then 7, 8, 9, then 5 and 6, and the popup
		// background is hidden again.
		int[] order = { 0, 1, 2, 3, 4, 7, 8, 9, 5, 6 };
		Assert.Equal(order.Select(i => intro.nv_noi[i]), voice.played);
		Assert.False(intro.bg_popup.activeSelf);
		Assert.True(loading.loadingPanel.activeSelf);
		Assert.Equal("Lv1", MyAdsManager.sceneToLoad);
	}

	[Fact]
	public void HomeShowsThePrivacyButton_PolicyAndPrivacyShowTheirViews_PlayClicksAndOpensMap()
	{
		AudioManager audio = Audio();
		GameObject introView = At("intro", 0, 0, false), homeView = At("home", 0, 0);
		Home_Button_Privacy privacy = Touchable<Home_Button_Privacy>("bt_privacy", -3, 0);
		privacy.intro = introView;
		privacy.home = homeView;
		// The privacy button starts inactive; 0.1 s later it is active and PopUpPolicy_destroy is
		// inactive.
		privacy.gameObject.SetActive(false);
		RemoteControlPolicy remote = Fill(Make<RemoteControlPolicy>("RemoteControlPolicy"));
		remote.BtPrivacy = privacy.gameObject;
		Home_Policy policy = Fill(Touchable<Home_Policy>("bt_policy", 0, 0));
		// The policy box's collider starts disabled, and tapping the policy button enables it and
		// shows the policy view.
		policy.box.AddComponent<BoxCollider2D>().enabled = false;
		policy.policy.SetActive(false);
		Home_Button_Play play = Touchable<Home_Button_Play>("bt_play", 3, 0);
		Run(0.1f);
		Assert.True(privacy.gameObject.activeSelf);
		Assert.False(remote.PopUpPolicy_destroy.activeSelf);

		Tap(policy.gameObject);
		Assert.True(policy.policy.activeSelf);
		Assert.True(policy.box.GetComponent<Collider2D>().enabled);
		Tap(privacy.gameObject);
		Assert.True(introView.activeSelf);
		Assert.False(homeView.activeSelf);
		// Tapping privacy swaps the intro view in for the home view and plays the click sound
		// ui[0] once.
		Assert.Equal(1, Played(audio, audio.ui[0]));
		AudioSource[] sources = audio.GetComponents<AudioSource>();
		Tap(play.gameObject);
		// Across the sources taken before the tap, exactly one clip is played, effect[1], and Map
		// is the only scene loaded.
		Assert.Single(sources.SelectMany(s => s.played), audio.effect[1]);
		Assert.Equal(new[] { "Map" }, Host.loadedScenes);
	}

	[Fact]
	public void EscapeTogglesThePausingExitBox_NoResumes_OnHomeTheXIsPressedFirst_YesQuits()
	{
		GameObject box = new GameObject("BoxExit");
		Home_Button_No no = Touchable<Home_Button_No>("no", -1, 0);
		no.boxExit = box;
		no.transform.SetParent(box.transform);
		Touchable<Home_Button_Yes>("yes", 1, 0).transform.SetParent(box.transform);
		// The box is registered as the resource "BoxExit", so its instances are found by the name
		// "BoxExit(Clone)".
		Host.AddResource("BoxExit", box);
		Make<Home_BoxExit>("Home_BoxExit");
		// Keeps the main camera through the load of home below.
		Object.DontDestroyOnLoad(Camera.main.gameObject);
		GameObject homeView = null, privacyView = null;
		Host.AddScene("home", () =>
		{
			Audio();
			homeView = At("home", 0, 0, false);
			privacyView = At("privacy", 0, 0);
			Home_Button_Privacy x = Make<Home_Button_Privacy>("bt_x");
			x.tag = "BT_X";
			x.transform.SetParent(privacyView.transform);
			x.intro = homeView;
			x.home = privacyView;
		});
		Run(0.1f);

		// The first Escape shows the box and sets timeScale to 0, the second removes it and sets
		// 1, and after a third Escape, tapping no at (-1, 0) removes it and resumes.
		Host.PressKey(KeyCode.Escape);
		Run(0.1f);
		Assert.NotNull(GameObject.Find("BoxExit(Clone)"));
		Assert.Equal(0f, Time.timeScale);
		Host.PressKey(KeyCode.Escape);
		Run(0.1f);
		Assert.Null(GameObject.Find("BoxExit(Clone)"));
		Assert.Equal(1f, Time.timeScale);
		Host.PressKey(KeyCode.Escape);
		Run(0.1f);
		Tap(new Vector3(-1f, 0f, 0f));
		Assert.Null(GameObject.Find("BoxExit(Clone)"));
		Assert.Equal(1f, Time.timeScale);

		// In home, with the privacy view open, the first Escape acts on the BT_X-tagged button:
		// the home view comes back and no box appears. Only the next Escape shows the box, and
		// tapping yes at (1, 0) quits.
		Host.LoadScene("home");
		Run(0.1f);
		Host.PressKey(KeyCode.Escape);
		Run(0.1f);
		Assert.True(homeView.activeSelf);
		Assert.False(privacyView.activeSelf);
		Assert.Null(GameObject.Find("BoxExit(Clone)"));
		Host.PressKey(KeyCode.Escape);
		Run(0.1f);
		Assert.NotNull(GameObject.Find("BoxExit(Clone)"));
		Tap(new Vector3(1f, 0f, 0f));
		Assert.True(Host.quit);
	}

	/// <summary>
	/// Builds the sound button with looping music and the sprites sp[0] "on" and sp[1] "off", then
	/// runs 0.1 s, so it has applied the saved state before any assert.
	/// </summary>
	static Button_Sound SoundButton()
	{
		Button_Sound b = Fill(Touchable<Button_Sound>("bt_sound"));
		b.gameObject.AddComponent<SpriteRenderer>();
		b.bg_sound.clip = Clips("bg", 1, 1f)[0];
		b.bg_sound.loop = true;
		b.sp = new[] { new Sprite { name = "on" }, new Sprite { name = "off" } };
		Run(0.1f);
		return b;
	}

	static void AssertSound(Button_Sound b, bool on)
	{
		// On means pref "sound" is 1 (1 is read back when unset), volume is 1, music plays and
		// sp[0] shows; off means 0, 0, silent and sp[1].
		Assert.Equal(on ? 1 : 0, PlayerPrefs.GetInt("sound", 1));
		Assert.Equal(on ? 1f : 0f, AudioListener.volume);
		Assert.Equal(on, b.bg_sound.isPlaying);
		Assert.Same(b.sp[on ? 0 : 1], b.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void EachTapOnTheSoundButtonFlipsPreferenceVolumeMusicAndIcon()
	{
		Button_Sound b = SoundButton();
		Tap(b.gameObject);
		AssertSound(b, false);
		Tap(b.gameObject);
		AssertSound(b, true);
	}

	[Fact]
	public void SoundIsOnWhenNothingIsSaved_AndTheChoiceOutlivesARestart()
	{
		Button_Sound b = SoundButton();
		Assert.False(PlayerPrefs.HasKey("sound"));
		AssertSound(b, true);
		Tap(b.gameObject);

		// The button built after Host.Reset must come up off, read from the preference saved by
		// the tap.
		Host.Reset();
		AssertSound(SoundButton(), false);
	}

	[Fact]
	public void SettingsSlideTheRowOutOneButtonEvery0_2s_ThenBackToMinus5()
	{
		AudioManager audio = Audio();
		Button_Setting setting = Touchable<Button_Setting>("bt_setting", 6f, -4f);
		// Three buttons sit at x = -5 and heights 0, 1 and 2. After one tap and 0.14 s, only
		// button 0 has left -5; by 0.74 s all three stand at x = 6, the setting button's x, and
		// ui[1] has played three times. A second tap returns all three to -5 within 0.7 s.
		setting.button = Enumerable.Range(0, 3).Select(i => At("bt" + i, -5f, i)).ToArray();
		Run(0.1f);

		Tap(setting.gameObject);
		Run(0.1f);
		Assert.NotEqual(-5f, setting.button[0].transform.position.x);
		Assert.Equal(-5f, setting.button[1].transform.position.x);
		Run(0.6f);
		for (int i = 0; i < 3; i++) Assert.Equal(new Vector3(6f, i, 0f), setting.button[i].transform.position);
		Assert.Equal(3, Played(audio, audio.ui[1]));

		Tap(setting.gameObject);
		Run(0.7f);
		Assert.All(setting.button, b => Assert.Equal(-5f, b.transform.position.x));
	}

	[Fact]
	public void MoreGamesButtonAndShowMoreGameOpenTheStoreLink()
	{
		Button_Moregame more = Touchable<Button_Moregame>("bt_more");
		UnityEngine.UI.Button menu = Make<UnityEngine.UI.Button>("bt_more_ui");
		menu.onClick.AddListener(MyAdsManager.ShowMoreGame);
		Run(0.1f);
		Tap(more.gameObject);
		menu.onClick.Invoke();
		// The world button and the UI button's ShowMoreGame listener each open the same store
		// search link, giving two equal entries.
		Assert.Equal(Enumerable.Repeat("market://search?q=pub:veltenor+Studio", 2), Host.openedUrls);
	}

	/// <summary>
	/// Set by Popup and read by AssertClosed; xUnit builds a new test object for each test, so
	/// nothing carries over.
	/// </summary>
	GM_Popup_NhanVat popup;
	GameObject box, listed;

	/// <summary>A popup of n characters whose step (lv 42) completes the level, so it shows the finish box.</summary>
	AudioManager Popup(int n, float clip)
	{
		AudioManager audio = Audio();
		// The finish box starts hidden; its showing proves the popup closed and finished its step.
		box = Fill(Make<GM_Complete_Level>("GM_Complete_Level")).boxFinish;
		box.SetActive(false);
		popup = Fill(Make<GM_Popup_NhanVat>("popup"));
		popup.lv = 42;
		popup.gameObject.AddComponent<AudioSource>();
		popup.transform.localScale = Vector3.zero;
		popup.nv_noi = Clips("nv", n, clip);
		popup.nv_txt = Enumerable.Range(0, n).Select(i => new Sprite { name = "txt" + i }).ToArray();
		// Only the first character starts active, and listed starts with its collider disabled
		// until the popup closes.
		popup.nv = Enumerable.Range(0, n).Select(i => At("nv" + i, 0, 0, i == 0)).ToArray();
		listed = Touchable<SpriteRenderer>("listed", -5, -3).gameObject;
		listed.GetComponent<Collider2D>().enabled = false;
		popup.button = new[] { listed, null };
		popup.close_bt = Touchable<Popup_NV_Button_Close>("close", 4, 3).gameObject;
		popup.close_bt.SetActive(false);
		return audio;
	}

	void AssertClosed()
	{
		Assert.False(popup.bgPopup.activeSelf);
		Assert.True(listed.GetComponent<Collider2D>().enabled);
		Assert.True(box.activeSelf);
		Assert.False(popup.close_bt.activeSelf);
	}

	[Fact]
	public void CharacterPopupShowsEachCharacterWithVoiceAndCaption_ThenClosesAndStartsItsStep()
	{
		// With two 0.5 s voices: at 1.2 s close shows and the scale is 1; at 3.7 s character 1
		// shows with caption txt1, both voices have played and the box is still hidden; at 5.2 s
		// all is closed.
		Popup(2, 0.5f);
		AudioSource voice = popup.GetComponent<AudioSource>();
		Run(1.2f);
		Assert.True(popup.close_bt.activeSelf);
		Assert.Equal(Vector3.one, popup.transform.localScale);
		Run(2.5f);
		Assert.True(popup.nv[1].activeSelf);
		Assert.False(popup.nv[0].activeSelf);
		Assert.Same(popup.nv_txt[1], popup.sp_text.sprite);
		Assert.Equal(popup.nv_noi, voice.played);
		Assert.False(box.activeSelf);
		Run(1.5f);
		AssertClosed();
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void CloseButtonShowsOnlyWhileACharacterSpeaks_AndClosesThePopupForGood()
	{
		// With three 2 s voices, a tap at 0.5 s on the hidden close spot plays no click. A tap at
		// about 1.24 s plays the click and stops the voice, and 1 s later all is closed. Six
		// seconds on, only one voice has played, character 1 never showed and the scale is back to
		// zero.
		AudioManager audio = Popup(3, 2f);
		AudioSource voice = popup.GetComponent<AudioSource>();
		Run(0.5f);
		Tap(popup.close_bt.transform.position);
		Assert.Equal(0, Played(audio, audio.ui[0]));

		Run(0.7f);
		Tap(popup.close_bt);
		Assert.Equal(1, Played(audio, audio.ui[0]));
		Assert.False(voice.isPlaying);
		Run(1f);
		AssertClosed();

		Run(6f);
		Assert.Single(voice.played);
		Assert.False(popup.nv[1].activeSelf);
		Assert.Equal(Vector3.zero, popup.transform.localScale);
		Assert.Empty(Host.errors);
	}
}
