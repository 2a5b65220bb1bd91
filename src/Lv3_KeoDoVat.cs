/*
 * Drag hooks for a level 3 item packed into the bag. On grab the idle Animation stops and scale
 * resets to 1, because a stopped clip leaves whatever scale it had reached. helpAction shows while
 * held and hides on release, when the clip restarts. Lv3_VaChamTuiDo calls hideHelp when the item
 * lands in the bag.
 */
using UnityEngine;

public class Lv3_KeoDoVat : CanHold {
	public GameObject helpAction;

	public override void Prepare(){
	}

	public override void StartHold(){
		GetComponent<Animation> ().Stop ();
		transform.localScale = new Vector3 (1, 1, 1);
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
