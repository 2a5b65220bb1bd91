/*
 * Drag handler that, while held, lifts its renderer to order 100, swaps helpItem for helpAction
 * and hides the optional bong_item. EndMove restores all three, and setOrder restores the order
 * and bong_item without touching the help objects.
 */
using UnityEngine;

public class Lv2_KeoVatPham : CanHold {
	public GameObject helpItem;
	public GameObject helpAction, bong_item;
	Renderer ren;
	int order;
	public override void Prepare(){
		// The renderer is looked up here, so Prepare must run before StartHold or setOrder.
		ren = GetComponent<Renderer>();
		order = ren.sortingOrder;
	}

	public override void StartHold(){
		helpItem.SetActive(false);
		helpAction.SetActive(true);
		if(bong_item != null){
			bong_item.SetActive(false);
		}
		ren.sortingOrder = 100;
	}

	public override void Moving(){
	}

	public override void EndMove(){
		helpItem.SetActive(true);
		helpAction.SetActive(false);
		if(bong_item != null){
			bong_item.SetActive(true);
		}
		ren.sortingOrder = order;
	}

	public override void FinishHold(){
	}

	public override void End(){
	}

	public void setOrder(){
		if(bong_item != null){
			bong_item.SetActive(true);
		}
		ren.sortingOrder = order;
	}

	public void hideSprite(){
		helpItem.GetComponent<SpriteRenderer>().enabled = false;
		helpAction.GetComponent<SpriteRenderer>().enabled = false;
	}

	public void hideHelp(){
		helpItem.SetActive(false);
		helpAction.SetActive(false);
	}
}
