/*
 * Tests the level end: the finish box and its stars, the loading panel, the Loadings splash scene
 * and the ads. The ad fields of MyAdsManager are static and outlast a test, so they are cleared by
 * both the constructor and Dispose. Level builds a level's end. LoadingsScene registers a builder
 * that Host runs each time "Loadings" loads, with a chosen case and load time. The assertions then
 * follow star timing, fill amounts, loaded scene names and ad counts.
 */
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

/// <summary>The level end: finish box, loading panel, the Loadings splash and the ads.</summary>
public class LevelEndTests : Scene, System.IDisposable
{
	GM_Complete_Level end;
	Loading loading;
	PanelFinish panel;
	Button_Exit_Image exit;

	public LevelEndTests()
	{
		NoAds();
		// The main camera is kept across scene loads.
		Object.DontDestroyOnLoad(Camera.main.gameObject);
	}

	public void Dispose() { NoAds(); }

	// The ads live in static fields that outlast a test: each test starts, and leaves, with none built or shown.
	static void NoAds()
	{
		foreach (string f in new[] { "bannerView", "interstitial", "numAdsShow" })
		{
			FieldInfo field = typeof(MyAdsManager).GetField(f, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			// The int counter is set to a boxed 0 and the other fields are set to null. Both
			// public and non-public static fields are looked up.
			field.SetValue(null, field.FieldType == typeof(int) ? (object)0 : null);
		}
	}

	static T Child<T>(GameObject parent, string name, float x, float y) where T : Component, new()
	{
		T t = Touchable<T>(name, x, y);
		// SetParent keeps the world position given to Touchable.
		t.transform.SetParent(parent.transform);
		return t;
	}

	/// <summary>A level's end as its scene holds it: the hidden finish box, an exit button and the loading panel.</summary>
	void Level(string next)
	{
		end = Make<GM_Complete_Level>("GM_Complete_Level");
		end.nextScene = next;
		end.boxFinish = new GameObject("BoxFinish");
		panel = Fill(Child<PanelFinish>(end.boxFinish, "PanelFinish", 0f, 2f));
		// The stars start hidden so the test can watch each one turn on.
		panel.sao1.SetActive(false);
		panel.sao2.SetActive(false);
		panel.sao3.SetActive(false);
		Child<BoxFinish_Button_Map>(end.boxFinish, "bt_map", -2f, -2f);
		Child<BoxFinish_Button_NextScene>(end.boxFinish, "bt_next", 2f, -2f);
		end.boxFinish.SetActive(false);
		exit = Touchable<Button_Exit_Image>("bt_exit", 7f, 4f);
		exit.button = new GameObject[0];
		loading = Fill(Make<Loading>("Loading"));
		loading.loadingPanel.SetActive(false);
		loading.cooldown.fillAmount = 0f;
		// With a 2 s wait and a fill amount starting at 0, the panel's timing is set for the tests
		// below.
		loading.waitTime = 2f;
		Run(0.1f);
	}

	/// <summary>Registers the Loadings scene: MyAdsManager, the LoadAdsApp policy, the Canvas and the ImageLoad animator.</summary>
	static void LoadingsScene(int caseToUse, int loadTime = 5)
	{
		// The lambda runs on every load of "Loadings". A later call for the same name within one
		// test replaces the case used.
		Host.AddScene("Loadings", () =>
		{
			Make<MyAdsManager>("MyAdsManager");
			LoadRemotePolicy policy = Make<LoadRemotePolicy>("LoadAdsApp");
			policy.caseToUse = caseToUse;
			policy.loadTime = loadTime;
			new GameObject("Canvas");
			Make<Animator>("ImageLoad");
			Make<Loadings>("Loadings");
		});
	}

	static Animator ImageLoad() { return GameObject.Find("ImageLoad").GetComponent<Animator>(); }

	[Fact]
	public void ExitHidesItsButtonsAndCompletes_TheBoxShowsTwoStarsAndAThirdOnRoll2_MapOpensMap()
	{
		Level("Lv2");
		// A request for the range (0, 5) yields 2, and any other range yields its min.
		UnityEngine.Random.intSource = (min, max) => min == 0 && max == 5 ? 2 : min;
		SpriteRenderer other = Touchable<SpriteRenderer>("bt_other", -7f, 4f);
		exit.gameObject.AddComponent<SpriteRenderer>();
		exit.button = new[] { exit.gameObject, other.gameObject };
		Run(0.1f);

		// The exit tap shows the box at once and turns off both buttons' renderers and colliders.
		Tap(exit.gameObject);
		Assert.True(end.boxFinish.activeSelf);
		foreach (GameObject b in exit.button)
		{
			Assert.False(b.GetComponent<SpriteRenderer>().enabled);
			Assert.False(b.GetComponent<Collider2D>().enabled);
		}
		// The stars appear in 0.5 s steps: sao1 is still off at 0.4 s and on by 0.9 s, sao2 is on
		// by 1.4 s, and sao3 is on by 1.9 s.
		Run(0.3f);
		Assert.False(panel.sao1.activeSelf);
		Run(0.5f);
		Assert.True(panel.sao1.activeSelf);
		Assert.False(panel.sao2.activeSelf);
		Run(0.5f);
		Assert.True(panel.sao2.activeSelf);
		Assert.False(panel.sao3.activeSelf);
		Run(0.5f);
		Assert.True(panel.sao3.activeSelf);

		// (-2, -2) is where bt_map was placed.
		Tap(new Vector3(-2f, -2f, 0f));
		Assert.Equal(new[] { "Map" }, Host.loadedScenes);
	}

	[Fact]
	public void ARollBelow2LeavesTheThirdStarOff()
	{
		Level("Lv2");
		UnityEngine.Random.intSource = (min, max) => 1;
		Tap(exit.gameObject);
		Run(2f);
		Assert.True(panel.sao2.activeSelf);
		Assert.False(panel.sao3.activeSelf);
	}

	[Fact]
	public void NextGoesThroughTheLoadingPanelAndLoadingsToTheNextLevel_WhoseNextLevelButtonOpensItsScene()
	{
		Level("Lv2");
		LoadingsScene(3);
		Host.AddScene("Lv2", () => Touchable<NextLevel>("bt_next_level").nextScene = "Lv3");

		Tap(exit.gameObject);
		// (2, -2) is where bt_next was placed.
		Tap(new Vector3(2f, -2f, 0f));
		Assert.True(loading.loadingPanel.activeSelf);
		// After the 2 s wait, Loadings (case 3) leaves at once for Lv2 and shows one ad.
		Run(2.1f);
		Assert.Equal(new[] { "Loadings", "Lv2" }, Host.loadedScenes);
		Assert.Equal(1, MyAdsManager.GetNumAdsShow());

		Run(0.1f);
		// The tap at the origin must hit the NextLevel button built by the Lv2 scene.
		Tap(Vector3.zero);
		Assert.Equal(new[] { "Loadings", "Lv2", "Lv3" }, Host.loadedScenes);
	}

	[Fact]
	public void NextLevelButtonFillsTheLoadingBarOverWaitTimeWhileTheStarMoves_ThenOpensLoadingsOnce()
	{
		Level("Lv2");
		Button_Next_Level next = Touchable<Button_Next_Level>("bt_next_level", 0f, 3f);
		Run(0.1f);

		Tap(next.gameObject);
		Assert.True(loading.loadingPanel.activeSelf);
		Run(1f);
		float fill = loading.cooldown.fillAmount;
		// After 1 s of a 2 s wait the fill is about 0.5, and the 0.56 bound allows for frame
		// steps. The star's x is 2.8 times the fill, so a fill of 0.5 puts it at 1.4.
		Assert.InRange(fill, 0.5f, 0.56f);
		Assert.Equal(2.8f * fill, loading.star.transform.position.x, 2);
		Assert.Empty(Host.loadedScenes);
		Run(2.1f);
		Assert.Equal(new[] { "Loadings" }, Host.loadedScenes);
		// The level's nextScene is handed on as the scene Loadings will open.
		Assert.Equal("Lv2", MyAdsManager.sceneToLoad);
	}

	[Fact]
	public void LoadingsByDefaultCountsToShowTime_ShowsAnAd_AndOpensTheNextScene()
	{
		MyAdsManager.sceneToLoad = "Lv3";
		LoadingsScene(2);
		Host.LoadScene("Loadings");
		Run(0.1f);
		Assert.True(ImageLoad().enabled);
		// With the default load time of 5, the speed is 0.4, which matches 2/5. The next scene
		// loads between 1.9 s and 2.1 s.
		Assert.Equal(0.4f, ImageLoad().speed, 4);
		Run(1.8f);
		Assert.Equal(new[] { "Loadings" }, Host.loadedScenes);
		Run(0.2f);
		Assert.Equal(1, MyAdsManager.GetNumAdsShow());
		Assert.Equal(new[] { "Loadings", "Lv3" }, Host.loadedScenes);
	}

	[Fact]
	public void LoadingsCase1AdsThenCountsLoadTime_Case3LeavesAtOnceWithAnAd_OtherCasesStay()
	{
		MyAdsManager.sceneToLoad = "Lv3";
		LoadingsScene(1, 3);
		Host.LoadScene("Loadings");
		Run(0.1f);
		// In case 1 the ad comes first: the Canvas is absent at 0.1 s and present by 0.6 s.
		Assert.Null(GameObject.Find("Canvas"));
		Assert.Equal(1, MyAdsManager.GetNumAdsShow());
		Run(0.5f);
		Assert.NotNull(GameObject.Find("Canvas"));
		Assert.True(ImageLoad().enabled);
		// With a load time of 3, the speed is 2/3, and the next scene loads between 3.4 s and 3.6
		// s.
		Assert.Equal(2f / 3f, ImageLoad().speed, 4);
		Run(2.8f);
		Assert.Single(Host.loadedScenes);
		Run(0.2f);
		Assert.Equal(new[] { "Loadings", "Lv3" }, Host.loadedScenes);

		LoadingsScene(3);
		Host.LoadScene("Loadings");
		Run(0.1f);
		// Case 3 leaves at once and shows a second ad.
		Assert.Equal(new[] { "Loadings", "Lv3", "Loadings", "Lv3" }, Host.loadedScenes);
		Assert.Equal(2, MyAdsManager.GetNumAdsShow());

		LoadingsScene(0);
		Host.LoadScene("Loadings");
		Run(6f);
		// Case 0 is still on Loadings after 6 s, with no further load and no ad.
		Assert.Equal(5, Host.loadedScenes.Count);
		Assert.Equal(2, MyAdsManager.GetNumAdsShow());
	}

	[Fact]
	public void AdsAreBuiltOnce_ALoadedInterstitialIsShownAndReplacedByAFreshOne()
	{
		Make<MyAdsManager>("MyAdsManager");
		Run(0.1f);
		FieldInfo bannerField = typeof(MyAdsManager).GetField("bannerView", BindingFlags.Static | BindingFlags.NonPublic);
		BannerView banner = (BannerView)bannerField.GetValue(null);
		InterstitialAd first = MyAdsManager.interstitial;
		Assert.True(banner.loaded);
		Assert.False(banner.shown);
		Assert.True(first.IsLoaded());

		MyAdsManager.sceneToLoad = "Lv1";
		LoadingsScene(3);
		Host.LoadScene("Loadings");
		Run(0.1f);
		// The banner object survives the scene load, so it is built only once. The first
		// interstitial was shown once and replaced by a new loaded one.
		Assert.Same(banner, bannerField.GetValue(null));
		Assert.Equal(1, first.shownCount);
		Assert.NotSame(first, MyAdsManager.interstitial);
		Assert.True(MyAdsManager.interstitial.IsLoaded());
		Assert.Equal(1, MyAdsManager.GetNumAdsShow());
	}

	[Fact]
	public void AfterFourAdsNoneShows_AndLoadingsWaitsOutItsFullCount()
	{
		int shown = InterstitialAd.totalShown;
		MyAdsManager.sceneToLoad = "Loadings";
		LoadingsScene(3);
		Host.LoadScene("Loadings");
		Run(0.2f);
		// With Loadings opening itself in case 3, it reloads more than six times in 0.2 s, but
		// only 4 ads show.
		Assert.True(Host.loadedScenes.Count > 6);
		Assert.Equal(4, InterstitialAd.totalShown - shown);
		Assert.Equal(4, MyAdsManager.GetNumAdsShow());

		MyAdsManager.sceneToLoad = "Lv3";
		LoadingsScene(2);
		Host.LoadScene("Loadings");
		// With no ad left to show, case 2 waits its full 5 s: Lv3 has not loaded at 4.9 s but has
		// by 5.1 s.
		Run(4.9f);
		Assert.NotEqual("Lv3", Application.loadedLevelName);
		Run(0.2f);
		Assert.Equal("Lv3", Application.loadedLevelName);

		LoadingsScene(1, 3);
		Host.LoadScene("Loadings");
		Run(0.1f);
		// With no ad to show first, case 1 shows the Canvas at once and loads between 2.9 s and
		// 3.1 s.
		Assert.NotNull(GameObject.Find("Canvas"));
		Run(2.8f);
		Assert.Equal("Loadings", Application.loadedLevelName);
		Run(0.2f);
		Assert.Equal("Lv3", Application.loadedLevelName);
		Assert.Equal(4, InterstitialAd.totalShown - shown);
	}
}
