/*
 * Drag hooks for the object Lv9_VaChamChaiToc disables after 18 entries. StartHold hides icon and
 * shows helpAction, stopping the icon's Animation and setting its scale to 1 so a clip cut short
 * leaves no scaling. EndMove shows icon, restarts the clip and hides the hint.
 */
using UnityEngine;

public class Lv9_KeoChaiToc : CanHold {
	public GameObject icon;
	public GameObject helpAction;
	private Renderer ren;
	private Animation anim;
    public override void Prepare () {
		ren = GetComponent<Renderer>();
		anim = icon.GetComponent<Animation>();
    }
    public override void StartHold () {
		icon.SetActive(false);
		helpAction.SetActive(true);

		icon.transform.localScale = new Vector3(1,1,1);
		anim.Stop();
        Color col = ren.material.color;
        col.a = 255f;
        ren.material.color = col;
    }
    public override void Moving () {
    }
    public override void EndMove () {
		icon.SetActive(true);
		anim.Play();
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
    }
}
