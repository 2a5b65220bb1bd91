/*
 * Builds objects in a scene, advances simulated time with Run, and checks the result, covering the
 * shared touch, sound, camera and global-value scripts and the two iTween sample scripts. Touch
 * input reaches clickables only while a TouchHandle is active. The sound tests depend on the
 * "sound" preference being set before each handle starts. Probe and OneClick record every callback
 * in a list, so the assertions compare the exact order of calls as well as their number.
 */
using System.Collections.Generic;
using AlmeVik;
using UnityEngine;
using Xunit;

/// <summary>The studio's library (AlmeVik), camera presets, GlobalValue and the iTween samples.</summary>
public class AlmeVikTests : Scene
{
	// Concrete clickables, as a caller of the library writes them: each notes what it was told.
	public class Probe : AbstractClickableEntity
	{
		/// <summary>
		/// Callbacks are appended in the order they arrive, and the assertions compare the whole
		/// list, so an extra or reordered call fails the test.
		/// </summary>
		public List<string> got = new List<string>();
		protected override void init() { got.Add("init"); }
		public override void onPress() { got.Add("press"); }
		/// <summary>
		/// The position is formatted to one decimal so it can be compared as a string without float
		/// noise.
		/// </summary>
		public override void onHold(Vector3 where) { got.Add($"hold {where.x:0.0},{where.y:0.0}"); }
		public override void onRelease() { got.Add("release"); }
		public override void onExecute() { got.Add("execute"); }
	}

	/// <summary>
	/// Records prepare and run, and the test shows both come on the touch down, with nothing added
	/// on release.
	/// </summary>
	public class OneClick : ButtonOneClick
	{
		public List<string> got = new List<string>();
		public override void prepare() { got.Add("prepare"); }
		public override void run() { got.Add("run"); }
	}

	/// <summary>
	/// Makes a silent mono clip at 44100 samples per second, so its length is samples divided by
	/// 44100: 0.5 s gives 22050 samples.
	/// </summary>
	static AudioClip Clip(string name, float seconds) { return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false); }

	[Fact]
	public void TouchHandleSendsPressHoldReleaseExecute_ButtonOneClickRunsOnPress_InactiveSendsNothing()
	{
		// No clickable hears a touch until the handle is active, and the test later switches it
		// off to check that.
		TouchHandle touch = Make<TouchHandle>("touch");
		touch.isActive = true;
		Probe probe = Touchable<Probe>("probe", -3f, 0f);
		OneClick button = Touchable<OneClick>("button", 3f, 0f);
		// Lets startup run first, which is where Probe logs "init" before any touch.
		Run(0.1f);

		// Pressed, moved off and lifted away: released but not executed.
		Drag(probe.gameObject, new Vector3(1f, 2f, 0f));
		Tap(probe.gameObject);
		// Seven entries: init, the drag's four (its one hold reported at the point it moved to)
		// and the tap's press, release and execute.
		Assert.Equal(new[] { "init", "press", "hold 1.0,2.0", "release", "press", "release", "execute" }, probe.got);
		Host.TouchDown(Host.ToScreen(button.transform.position));
		Run(0.02f);
		// Prepare and then run both happen on the touch down itself.
		Assert.Equal(new[] { "prepare", "run" }, button.got);
		Host.TouchUp();
		Run(0.02f);
		// The release adds nothing to the list.
		Assert.Equal(new[] { "prepare", "run" }, button.got);

		touch.isActive = false;
		Tap(probe.gameObject);
		Tap(button.gameObject);
		// The counts stay at seven and two because, with the handle inactive, neither tap reaches
		// a clickable.
		Assert.Equal(7, probe.got.Count);
		Assert.Equal(2, button.got.Count);

		// A destroyed clickable hears nothing more, and a touch with none left goes unheard.
		touch.isActive = true;
		Object.Destroy(probe);
		// Gives the deferred destroy a frame to take effect before the tap.
		Run(0.02f);
		Tap(probe.gameObject);
		Assert.Equal(7, probe.got.Count);
		Object.Destroy(button);
		Run(0.02f);
		Tap(button.gameObject);
		// No logged errors means a touch on an object whose clickable is gone is ignored instead
		// of failing.
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void SoundHandlesMuteUnlessSoundIs1_PlayReplacesAndLoopsWhenAsked_OneShotRestarts_RepeatLoops_OffIsSilent()
	{
		// Preference 0 while the first two handles start leaves their sources muted even after it
		// becomes 1. The test relies on each handle applying the preference when it starts.
		PlayerPrefs.SetInt("sound", 0);
		AudioSource mutedMusic = Make<BackgroundSoundHandle>("music_off").gameObject.AddComponent<AudioSource>();
		AudioSource mutedFx = Make<SoundEffectHandle>("fx_off").gameObject.AddComponent<AudioSource>();
		Run(0.02f);
		PlayerPrefs.SetInt("sound", 1);
		BackgroundSoundHandle music = Make<BackgroundSoundHandle>("music");
		AudioSource musicSource = music.gameObject.AddComponent<AudioSource>();
		SoundEffectHandle fx = Make<SoundEffectHandle>("fx");
		AudioSource fxSource = fx.gameObject.AddComponent<AudioSource>();
		// A 0.5 s clip, so a one-shot restarted 0.3 s after the first is still playing at the
		// check below.
		fx.clip = Clip("pop", 0.5f);
		Run(0.02f);
		Assert.True(mutedMusic.mute && mutedFx.mute);
		Assert.False(musicSource.mute || fxSource.mute);

		AudioClip theme = Clip("theme", 1f), jingle = Clip("jingle", 1f);
		// The looping 1 s theme is still playing after 3 s.
		music.Play(theme, true);
		Run(3f);
		Assert.True(musicSource.isPlaying);
		// A second Play puts its clip in place of the theme and turns looping off, so the 1 s
		// jingle has ended after 1.1 s.
		music.Play(jingle, false);
		Assert.Same(jingle, musicSource.clip);
		Assert.False(musicSource.loop);
		Run(1.1f);
		Assert.False(musicSource.isPlaying);
		// played lists each clip started on the source, in order.
		Assert.Equal(new[] { theme, jingle }, musicSource.played);

		fx.PlayOneShot();
		Run(0.3f);
		fx.PlayOneShot();
		Run(0.3f);
		Assert.True(fxSource.isPlaying);
		// Two starts are counted because the second one-shot restarts the clip instead of being
		// dropped.
		Assert.Equal(2, fxSource.played.Count);
		// PlayRepeat loops, so the 0.5 s clip is still playing after 3 s.
		fx.PlayRepeat();
		Run(3f);
		Assert.True(fxSource.isPlaying && fxSource.loop);

		// A disabled source is silent and a Play on it starts nothing; so is a source switched off.
		fx.setEnable(false);
		Assert.False(fxSource.isPlaying);
		fx.PlayOneShot();
		fx.setEnable(true);
		// The one-shot asked for while disabled is not started later when the source is enabled
		// again.
		Assert.False(fxSource.isPlaying);
		music.Play(theme, true);
		// Deactivating the object stops the music started just before.
		music.gameObject.SetActive(false);
		Assert.False(musicSource.isPlaying);
	}

	/// <summary>
	/// Each row pairs a preset with its expected aspect (width over height, for example 800/480 ≈
	/// 1.667) and orientation. Horizontal presets give LandscapeLeft and vertical ones Portrait.
	/// </summary>
	[Theory]
	[InlineData(CameraUtility.ScreenMode.HORIZONTAL_16_9, 16f / 9, ScreenOrientation.LandscapeLeft)]
	[InlineData(CameraUtility.ScreenMode.VERTICAL_16_9, 9f / 16, ScreenOrientation.Portrait)]
	[InlineData(CameraUtility.ScreenMode.HORIZONTAL_16_10, 1.6f, ScreenOrientation.LandscapeLeft)]
	[InlineData(CameraUtility.ScreenMode.VERTICAL_16_10, 0.625f, ScreenOrientation.Portrait)]
	[InlineData(CameraUtility.ScreenMode.HORIZONTAL_4_3, 4f / 3, ScreenOrientation.LandscapeLeft)]
	[InlineData(CameraUtility.ScreenMode.VERTICAL_4_3, 0.75f, ScreenOrientation.Portrait)]
	[InlineData(CameraUtility.ScreenMode.HORIZONTAL_800_480, 800f / 480, ScreenOrientation.LandscapeLeft)]
	[InlineData(CameraUtility.ScreenMode.VERTICAL_800_480, 0.6f, ScreenOrientation.Portrait)]
	public void ACameraPresetSetsTheAspectAndOrientationInAwake(CameraUtility.ScreenMode mode, float aspect, ScreenOrientation orientation)
	{
		CameraUtility preset = Make<CameraUtility>("camera_utility");
		preset.screenMode = mode;
		preset.camera1 = Camera.main;
		preset.enabled = false; // Awake runs all the same
		Run(0.02f);
		// Compared to four decimals, since ratios such as 16/9 are not exact in float.
		Assert.Equal(aspect, Camera.main.aspect, 4);
		Assert.Equal(orientation, Screen.orientation);
	}

	[Fact]
	public void GlobalValueIsTheInstanceOnceStartHasRun()
	{
		// Cleared first, so a value left behind by another test cannot make the check pass.
		GlobalValue.instance = null;
		GlobalValue values = Make<GlobalValue>("global_value");
		Run(0.02f);
		Assert.Same(values, GlobalValue.instance);
	}

	[Fact]
	public void MoveAndRotateSamplesPingPongAfterTheirDelay()
	{
		// Checks fall where a leg has just ended, so the values are exact ends rather than eased
		// midpoints. The times imply the move waits 0.1 s before each 1 s leg (1.1, 2.2, 3.3 s)
		// and the turn waits 0.4 s (1.4, 2.8 s).
		MoveSample move = Make<MoveSample>("move", 1f, 0f);
		RotateSample rotate = Make<RotateSample>("rotate");
		// At 0.06 s both samples are still inside their delays.
		Run(0.06f);
		Assert.Equal(1f, move.transform.position.x);
		Assert.Equal(0f, rotate.transform.eulerAngles.x);
		Run(1.04f);  // 1.1 s: the move's delay and its 1 s out
		Assert.Equal(3f, move.transform.position.x, 3);
		Run(0.3f);   // 1.4 s: the turn's delay and its 1 s out
		Assert.Equal(90f, rotate.transform.eulerAngles.x, 3);
		Run(0.8f);   // 2.2 s: the move's delay again and back
		Assert.Equal(1f, move.transform.position.x, 3);
		Run(0.6f);   // 2.8 s
		Assert.Equal(0f, rotate.transform.eulerAngles.x, 3);
		Run(0.5f);   // 3.3 s: out again
		Assert.Equal(3f, move.transform.position.x, 3);
	}

	[Fact]
	public void SampleInfoShowsItsLabels_ItsLinkButtonOpensTheAddress()
	{
		// Two short frames are enough for both labels to be drawn.
		Make<SampleInfo>("sample_info");
		Run(0.04f);
		Assert.Equal(2, Host.guiLabels.Count);
		Assert.StartsWith("iTween can spin", Host.guiLabels[0]);
		Assert.Empty(Host.openedUrls);
		// The link button is clicked by its caption, and the address must be opened exactly once.
		Host.ClickGui("http://itween.pixelplacement.com");
		Run(0.02f);
		Assert.Equal(new[] { "http://itween.pixelplacement.com" }, Host.openedUrls);
	}
}
