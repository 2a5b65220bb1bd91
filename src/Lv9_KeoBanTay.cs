/*
 * Drag hooks for ban_tay: StartHold swaps helpItem for helpAction and EndMove swaps them back.
 * Lv9_VaChamBanTay calls hideHelp when ban_tay enters its trigger.
 */
using UnityEngine;

public class Lv9_KeoBanTay : CanHold {
	public GameObject helpItem, helpAction;
	private Animation anim;
    public override void Prepare () {
		anim = GetComponent<Animation>();
    }
    public override void StartHold () {
		helpAction.SetActive(true);
		helpItem.SetActive(false);
    }
    public override void Moving () {
    }
    public override void EndMove () {
		helpAction.SetActive(false);
		helpItem.SetActive(true);

	}
    public override void FinishHold () {

    }
    public override void End () {
    }

    public void hideHelp() {
        helpAction.SetActive(false);
    }
}
