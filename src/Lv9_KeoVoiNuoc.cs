/*
 * Drag hooks built like Lv9_KeoMaySay's, except that helpAction is hidden while held and shown
 * again on EndMove.
 */
using UnityEngine;

public class Lv9_KeoVoiNuoc : CanHold {
	public GameObject col, hieu_ung, icon, helpAction;
	private Renderer ren;
	private Animation anim;
    public override void Prepare () {
		ren = GetComponent<Renderer>();
		// Prepare reads icon's Animation, so icon must be assigned before it runs; StartHold and
		// EndMove use only this cached value.
		anim = icon.GetComponent<Animation>();
    }
    public override void StartHold () {
		col.SetActive(true);
		hieu_ung.SetActive(true);
		helpAction.SetActive(false);

		icon.transform.localScale = new Vector3(1,1,1);
		anim.Stop();
		icon.SetActive(false);

        Color color = ren.material.color;
        color.a = 255f;
        ren.material.color = color;
    }
    public override void Moving () {
    }
    public override void EndMove () {
		anim.Play();
		helpAction.SetActive(true);
		icon.SetActive(true);

        Color color = ren.material.color;
        color.a = 1f;
        ren.material.color = color;
	}
    public override void FinishHold () {
		col.SetActive(false);
		// Skips hieu_ung once it has been destroyed, which Unity's == reports as null.
		if (hieu_ung != null) {
			hieu_ung.SetActive(false);
		}
    }
    public override void End () {
    }

    public void hideHelp() {
        helpAction.SetActive(false);
    }
}
