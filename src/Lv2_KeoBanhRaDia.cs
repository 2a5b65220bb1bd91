/*
 * Drag handler that hides the help and lifts the renderer to sorting order 100 while held; EndMove
 * or setOrder restores the order cached in Prepare.
 */
using UnityEngine;

public class Lv2_KeoBanhRaDia : CanHold {
	public GameObject helpAction;
	Renderer ren;
	int order;
	public override void Prepare(){
		ren = GetComponent<Renderer>();
		order = ren.sortingOrder;
	}

	public override void StartHold(){
		helpAction.SetActive(false);
		ren.sortingOrder = 100;
	}

	public override void Moving(){
	}

	public override void EndMove(){
		helpAction.SetActive(true);
		ren.sortingOrder = order;
	}

	public override void FinishHold(){
	}

	public override void End(){
	}

	public void setOrder(){
		ren.sortingOrder = order;
	}

	public void hideHelp(){
		helpAction.SetActive(false);
	}
}
