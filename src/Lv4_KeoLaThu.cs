/*
 * Drag hooks for the letter in level 4. On grab the idle Animation stops and scale is set to 1.8
 * so the held letter does not keep the clip's current scale. On release the clip restarts and
 * helpAction hides; hideHelp hides it without restarting the clip.
 */
using UnityEngine;

public class Lv4_KeoLaThu : CanHold {
	public GameObject helpAction;
	
	public override void Prepare(){
	}
	
	public override void StartHold(){
		GetComponent<Animation> ().Stop ();
		transform.localScale = new Vector3 (1.8f, 1.8f, 1.8f);
		helpAction.SetActive (true);
	}
	
	public override void Moving(){
	}
	
	public override void EndMove(){
		GetComponent<Animation> ().Play ();
		helpAction.SetActive (false);
	}
	
	public override void FinishHold(){
	}
	
	public override void End(){
	}
	
	public void hideHelp(){
		helpAction.SetActive (false);
	}
}
