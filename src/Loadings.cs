/*
 * Runs the splash countdown and then opens the next scene. Start reads loadTime, showTime and
 * caseToUse from LoadRemotePolicy and picks a flow. Case 1 hides the Canvas, may show an ad, then
 * counts seconds in loadingCase. Case 2 counts in doLoadingCount and may break off for an ad once
 * showTime is reached. Case 3 may show an ad and leaves at once. Every flow ends in Next, which
 * loads MyAdsManager.sceneToLoad, so that name must be set before this scene opens.
 */
using UnityEngine;
using UnityEngine.UI;
 

public class Loadings : MonoBehaviour {
	GameObject canvasPause;
	private int loadTime=5;
	private int showTime=2;
	private int caseToUse=2;
	private int timeSpend=-1;

	// Use this for initialization
	void Start () {
		MyAdsManager.HideBanner ();
		// All three lookups need an active object named LoadAdsApp carrying LoadRemotePolicy. A
		// caseToUse other than 1 to 3 starts no flow, so the scene stays put.
		loadTime=GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().loadTime;
		showTime=GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().showTime;
		caseToUse=GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().caseToUse;
		GameObject.Find("ImageLoad").GetComponent<Animator>().enabled=false;
		switch (caseToUse) {
		case 1:timeSpend=0;docase1();
			break;
		case 2:timeSpend=-1;docase2();
			break;
		case 3:timeSpend=-1;docase3();
			break;
		default:
			break;
		}
	}
	void loadingCase(){

		timeSpend++;
		Debug.Log ("timer "+timeSpend);
		if (timeSpend >= loadTime) {
			CancelInvoke();
			Next();
		}
	}

	public void startCaseone(){
		canvasPause.SetActive (true);
		// The Animator speed is 2 / loadTime, so with loadTime 5 the speed is 0.4 and a two-second
		// clip stretches over the five-second count.
		float animationShow = 2f / loadTime;
		Debug.Log ("animationShow "+animationShow);
		GameObject.Find ("ImageLoad").GetComponent<Animator>().speed = animationShow;
		GameObject.Find ("ImageLoad").GetComponent<Animator>().enabled=true;
		InvokeRepeating("loadingCase", 1, 1);
	}
	void docase1(){
		canvasPause=GameObject.Find ("Canvas");
		canvasPause.SetActive (false);
		if (MyAdsManager.GetNumAdsShow () < 4) {
			Debug.Log ("MyAdsManager.interstitial.IsLoaded()  "+MyAdsManager.interstitial.IsLoaded());
			if (MyAdsManager.interstitial.IsLoaded()) {
				Invoke ("startCaseone", 0.5f);
				MyAdsManager.ShowInterStitial ();
			} else {
				startCaseone ();
			}
		} else {
			startCaseone ();
		}


	}
	void docase2(){
		float animationShow = 2f / loadTime;
		GameObject.Find ("ImageLoad").GetComponent<Animator>().speed = animationShow;
		GameObject.Find ("ImageLoad").GetComponent<Animator>().enabled=true;
		doLoadingCount ();
		if (loadTime == 0f) {
			if (MyAdsManager.GetNumAdsShow () < 4) {
				if (MyAdsManager.interstitial.IsLoaded ()) {
					CancelInvoke ();
					MyAdsManager.ShowInterStitial ();
				} else {
					Next ();
				}
			
			} else {
				Next ();
			}
		} else {
			InvokeRepeating ("doLoadingCount", 1f, 1f);
		}



	}
	void docase3(){
		
		GameObject.Find("Canvas").SetActive (false);
		if (MyAdsManager.GetNumAdsShow () < 4) {
			if (MyAdsManager.interstitial.IsLoaded ()) {

				MyAdsManager.ShowInterStitial ();

			}

		}
		Next();

	}
	void ShowInterStitial(){
		if (MyAdsManager.GetNumAdsShow () < 4 && MyAdsManager.interstitial.IsLoaded ()) {
			CancelInvoke ();
			Next();
			 MyAdsManager.ShowInterStitial ();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void doLoadingCount(){
		
		// timeSpend starts at -1, so the first, immediate call makes it 0. With loadTime 5 and
		// showTime 2, the ad check begins at second 2 and Next runs at second 5.
		timeSpend++;
		if (timeSpend >= loadTime) {
			Debug.Log("Done Loading");
			CancelInvoke();
			Next();

		} 
		if (timeSpend >= showTime) {
			ShowInterStitial();

		}
		

	}

	public void Next(){
		Application.LoadLevel (MyAdsManager.sceneToLoad);
	}

	void OnDestroy () {
		
	}
}
