/*
 * Draggable item that hides helpAction while held and shows it again when the move ends;
 * Lv2_VaChamAnBanh disables it on arrival.
 */
using UnityEngine;

public class Lv2_KeoBanhDeAn : CanHold {
	public GameObject helpAction;

	public override void Prepare(){
	}

	public override void StartHold(){
		helpAction.SetActive(false);
	}

	public override void Moving(){
	}

	public override void EndMove(){
		helpAction.SetActive(true);
	}

	public override void FinishHold(){
	}

	public override void End(){
	}

	public void setOrder(){

	}

	public void hideHelp(){
		helpAction.SetActive(false);
	}
}
