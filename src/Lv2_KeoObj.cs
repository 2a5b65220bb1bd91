/*
 * Simplest drag handler: while held it swaps helpItem for helpAction, and EndMove swaps them back;
 * hideHelp turns both off, and the other hooks do nothing.
 */
using UnityEngine;

public class Lv2_KeoObj : CanHold {
	public GameObject helpItem;
	public GameObject helpAction;
	public override void Prepare(){
	}

	public override void StartHold(){
		helpItem.SetActive(false);
		helpAction.SetActive(true);
	}

	public override void Moving(){
	}

	public override void EndMove(){
		helpItem.SetActive(true);
		helpAction.SetActive(false);
	}

	public override void FinishHold(){
	}

	public override void End(){
	}

	public void setOrder(){

	}

	public void hideHelp(){
		helpItem.SetActive(false);
		helpAction.SetActive(false);
	}
}
