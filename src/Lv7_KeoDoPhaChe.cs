/*
 * Drag handler for a mixing ingredient. It shows its own helpItem while held and hides the popup's
 * help, then reverses both on release.
 */
using UnityEngine;

public class Lv7_KeoDoPhaChe : CanHold {
	public int stt;
	public GameObject helpItem;

	public override void Prepare ()
	{
		
	}

	public override void StartHold ()
	{
		// Unlike the other drag handlers, helpItem is turned on while holding and off on release.
		helpItem.SetActive(true);
		Lv7_Popup_PhaChe.ins.HideHelp();
	}

	public override void Moving ()
	{
		
	}

	public override void EndMove ()
	{
		helpItem.SetActive(false);
		Lv7_Popup_PhaChe.ins.ShowHelp();
	}

	public override void FinishHold ()
	{
		
	}

	public override void End ()
	{
		
	}
}
