/*
 * On Awake, fetches LoadRemotePolicy and TestConnect from LoadAdsApp when that object exists,
 * shows the privacy button and hides the first policy popup.
 */
using UnityEngine;
using System.Net.NetworkInformation;

public class RemoteControlPolicy : MonoBehaviour {
	LoadRemotePolicy RemoteCtrl;
	TestConnect TestConnect;
	public GameObject BtPrivacy;
	public GameObject PopUpPolicy_destroy;
	public GameObject PopUpPolicy2_dontDestroy;
	// Use this for initialization
	void Awake () {
		// Thanks to the null check, the scene still opens without LoadAdsApp.
		if (GameObject.Find ("LoadAdsApp") != null) {
			RemoteCtrl = GameObject.Find ("LoadAdsApp").GetComponent<LoadRemotePolicy> ();
			TestConnect=GameObject.Find ("LoadAdsApp").GetComponent<TestConnect> ();
		}
		BtPrivacy.SetActive (true);
		PopUpPolicy_destroy.SetActive (false);
	}


	void Start () {

	}

	void ShowPopup(){
		PopUpPolicy2_dontDestroy.SetActive(true);
	}
}
