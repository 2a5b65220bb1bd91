/*
 * Drag hooks for putting the character into the car in level 4. helpAction hides while held and
 * shows again on release. hideHelp hides it without waiting for a release.
 */
using UnityEngine;

public class Lv4_KeoNhanVatVaoXe : CanHold {
	public GameObject helpAction;

	public override void Prepare(){
	}
	
	public override void StartHold(){
		helpAction.SetActive (false);
	}
	
	public override void Moving(){
	}
	
	public override void EndMove(){
		helpAction.SetActive (true);
	}
	
	public override void FinishHold(){
	}
	
	public override void End(){
	}
	
	public void hideHelp(){
		helpAction.SetActive (false);
	}
}
