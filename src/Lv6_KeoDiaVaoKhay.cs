/*
 * Drag handler for a disc. While it is held, it swaps its help hints and draws the disc on top,
 * then restores both on release.
 */
using UnityEngine;

public class Lv6_KeoDiaVaoKhay : CanHold {

	public GameObject helpItem;
	public GameObject helpAction;

	Renderer ren;
	/// <summary>
	/// Sorting order captured in Prepare and put back in EndMove.
	/// </summary>
	int order;
	public override void Prepare ()
	{
		ren = GetComponent<Renderer>();
		order = ren.sortingOrder;
	}

	public override void StartHold ()
	{
		helpItem.SetActive(false);
		helpAction.SetActive(true);
		// Raised to 100 so the dragged disc renders above the tray and the other discs.
		ren.sortingOrder = 100;
	}

	public override void Moving ()
	{
		
	}

	public override void EndMove ()
	{
		helpItem.SetActive(true);
		helpAction.SetActive(false);
		ren.sortingOrder = order;
	}

	public override void FinishHold ()
	{
		
	}

	public override void End ()
	{
		
	}

	public void hideHelp(){
		helpAction.SetActive(false);
	}
}
