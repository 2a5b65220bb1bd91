/*
 * Drag hooks: StartHold hides icon, asks Lv9_CatToc to show its help and sets the material alpha
 * to 255f. EndMove reverses each of these and sets alpha to 1f, and hideHelp does nothing.
 */
using UnityEngine;

public class Lv9_KeoCatToc : CanHold {
	public GameObject icon;
	private Renderer ren;
    public override void Prepare () {
		ren = GetComponent<Renderer>();
    }
    public override void StartHold () {
		icon.SetActive(false);
        Lv9_CatToc.ins.showHelp();
        Color col = ren.material.color;
        col.a = 255f;
        ren.material.color = col;
    }
    public override void Moving () {
    }
    public override void EndMove () {
		icon.SetActive(true);
        Lv9_CatToc.ins.hideHelp();
        Color col = ren.material.color;
        col.a = 1f;
        ren.material.color = col;
	}
    public override void FinishHold () {
    }
    public override void End () {
    }

    public void hideHelp() {
    }
}
