/*
 * Keeps the ad state every scene shares in static fields: one banner, one interstitial and the
 * name of the next scene. Awake builds and loads both ads only the first time. Each closed
 * interstitial is destroyed and replaced by a freshly loaded one, so later shows use the newest
 * ad. Every show and hide call returns early in the editor.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;
using UnityEngine.UI;

public class MyAdsManager : MonoBehaviour {
	static BannerView bannerView;
	static AdRequest request;
	public static InterstitialAd interstitial;

	static int numAdsShow = 0;
	public static int GetNumAdsShow(){
		return numAdsShow;
	}

	public static bool firstPlay = false;
	public static string sceneToLoad;
	static bool created;
	private static string BANNERID="YOUR_BANNER_AD_UNIT_ID";
	private static string INTERSTITIALID="YOUR_INTERSTITIAL_AD_UNIT_ID";

	public static string myURL="market://search?q=pub:veltenor+Studio";
	public static void ShowMoreGame(){
		
		Application.OpenURL(myURL);
	}

	void Awake () {
		// A set bannerView means the ads already exist. Static fields outlive scene loads, so
		// later instances reuse them rather than building new ones.
		if (bannerView != null)
			return;
		bannerView = new BannerView(BANNERID, AdSize.SmartBanner, AdPosition.Top);

		// Create an empty ad request.
		request = new AdRequest.Builder().Build();

		// Load the banner with the request.
		bannerView.LoadAd(request);

		interstitial = new InterstitialAd(INTERSTITIALID);
		interstitial.OnAdClosed += HandleInterstitialClosed;
		AdRequest interstitialRequest = new AdRequest.Builder().Build();
		interstitial.LoadAd(interstitialRequest);

	}


	// Use this for initialization
	void Start () {
		HideBanner ();
	}
	void NextScreen(){
		Application.LoadLevel ("Home");
	}
	
	// Update is called once per frame
	void Update () {
	}
	public static void ShowBanner(){
		if (Application.isEditor) {
			return;
		}
		bannerView.Show();
	}
	public static void HideBanner(){
		if (Application.isEditor) {
			return;
		}
		bannerView.Hide();
	}

	public static void ShowInterStitial(){

		if (Application.isEditor) {
			return;
		}
		// The ad shows only while GetNumAdsShow is below four and the current interstitial has
		// finished loading.
		if (numAdsShow < 4) {
			if (interstitial.IsLoaded ()) {
				interstitial.Show ();
				numAdsShow++;
			}
		} 
	}
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		interstitial.Destroy();
		interstitial = new InterstitialAd(INTERSTITIALID);
		interstitial.OnAdClosed += HandleInterstitialClosed;
		AdRequest interstitialRequest = new AdRequest.Builder().Build();
		interstitial.LoadAd(interstitialRequest);
		Debug.Log ("close called");
	}

	void OnDestroy () {
		if (Application.isEditor) {
			return;
		}
	}
}
