/*
 * Drag handler for the towel. It hides helpItem and shows helpAction while held, and swaps them
 * back when the drag ends.
 */
using UnityEngine;

public class Lv7_KeoKhan : CanHold {
	//object
	public GameObject helpItem;
	public GameObject helpAction;

	public override void Prepare ()
	{
		
	}

	public override void StartHold ()
	{
		helpItem.SetActive(false);
		helpAction.SetActive(true);
	}

	public override void Moving ()
	{
		
	}

	public override void EndMove ()
	{
		helpItem.SetActive(true);
		helpAction.SetActive(false);
	}

	public override void FinishHold ()
	{
		
	}

	public override void End ()
	{
		
	}
}
