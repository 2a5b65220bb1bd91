/*
 * Drag handler for items with child renderers. Prepare caches the main and child sorting orders,
 * and StartHold raises them and swaps the help objects. EndMove or setOrder restores the cached
 * orders.
 */
using UnityEngine;

public class Lv2_KeoSubVatPham : CanHold {
	public GameObject helpItem;
	public GameObject helpAction;
	public Renderer ren;
	int order;
	public Renderer[] subRen;
	int[] subOrder;
	public override void Prepare(){
		order = ren.sortingOrder;
		subOrder = new int[subRen.Length];
		for(int i = 0; i< subRen.Length; i++){
			subOrder[i] = subRen[i].sortingOrder;
		}
	}

	public override void StartHold(){
		helpItem.SetActive(false);
		helpAction.SetActive(true);
		ren.sortingOrder = 100;
		for(int i = 0; i< subRen.Length; i++){
			// Every child gets the same 105, above the main renderer's 100, so their relative
			// order is lost while held and comes back only from subOrder.
			subRen[i].sortingOrder = 105;
		}
	}

	public override void Moving(){
	}

	public override void EndMove(){
		helpItem.SetActive(true);
		helpAction.SetActive(false);
		ren.sortingOrder = order;
		for(int i = 0; i< subRen.Length; i++){
			subRen[i].sortingOrder = subOrder[i];
		}
	}

	public override void FinishHold(){
	}

	public override void End(){
	}

	public void setOrder(){
		ren.sortingOrder = order;
		for(int i = 0; i< subRen.Length; i++){
			subRen[i].sortingOrder = subOrder[i];
		}
	}

	/// <summary>
	/// Turns off the help objects' SpriteRenderers but leaves them active, unlike hideHelp.
	/// </summary>
	public void hideSprite(){
		helpItem.GetComponent<SpriteRenderer>().enabled = false;
		helpAction.GetComponent<SpriteRenderer>().enabled = false;
	}

	public void hideHelp(){
		helpItem.SetActive(false);
		helpAction.SetActive(false);
	}
}
