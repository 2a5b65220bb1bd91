/*
 * Drag hooks: while held, icon is hidden, helpAction is shown and the material alpha is set to
 * 255f, and EndMove undoes all three with alpha 1f. Lv9_VaChamDauGoi disables this component and
 * calls hideHelp when the object reaches its trigger.
 */
using UnityEngine;

public class Lv9_KeoDauGoi : CanHold {
	public GameObject icon;
	public GameObject helpAction;
	private Renderer ren;
    public override void Prepare () {
		ren = GetComponent<Renderer>();
    }
    public override void StartHold () {
		icon.SetActive(false);
		helpAction.SetActive(true);

        Color col = ren.material.color;
        col.a = 255f;
        ren.material.color = col;
    }
    public override void Moving () {
    }
    public override void EndMove () {
		icon.SetActive(true);
		helpAction.SetActive(false);

        Color col = ren.material.color;
        col.a = 1f;
        ren.material.color = col;

	}
    public override void FinishHold () {

    }
    public override void End () {
    }

    public void hideHelp() {
        helpAction.SetActive(false);
    }
}
