/*
 * Drag hooks for the coffee cup in level 4. Prepare caches the renderers of the cup and subItem
 * and their starting sorting orders, so it must run before any StartHold. On grab both move to the
 * "Default" layer at orders 50 and 51, which keeps subItem drawn just above the cup. On release
 * both are put on "BACK" with the cached orders, and the help swaps back.
 */
using UnityEngine;

public class Lv4_KeoLyCaFe : CanHold {
	public GameObject helpItem;
	public GameObject helpAction;
	public GameObject subItem;
	private Renderer renSub;
	private int orderSub;
	private Renderer ren;
	private int order;

	public override void Prepare(){
		ren = this.gameObject.GetComponent<Renderer>();
		order = ren.sortingOrder;
		renSub = subItem.GetComponent<Renderer>();
		orderSub = renSub.sortingOrder;
	}
	
	public override void StartHold(){
		ren.sortingLayerName = "Default";
		ren.sortingOrder = 50;
		renSub.sortingLayerName = "Default";
		renSub.sortingOrder = 51;
		helpItem.SetActive (false);
		helpAction.SetActive (true);
	}
	
	public override void Moving(){
	}
	
	public override void EndMove(){
		// Release always uses the "BACK" layer, while the orders come from the values cached in
		// Prepare.
		ren.sortingLayerName = "BACK";
		ren.sortingOrder = order;
		renSub.sortingLayerName = "BACK";
		renSub.sortingOrder = orderSub;
		helpItem.SetActive (true);
		helpAction.SetActive (false);
	}
	
	public override void FinishHold(){
	}
	
	public override void End(){
	}
	
	/// <summary>
	/// Hides both helpers at once, unlike EndMove, which shows helpItem again.
	/// </summary>
	public void hideHelp(){
		helpItem.SetActive (false);
		helpAction.SetActive (false);
	}
}
