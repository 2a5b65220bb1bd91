/*
 * Drag hooks for the object Lv9_VaChamMaySay disables. While held it shows col, hieu_ung and
 * helpAction and hides icon after stopping its Animation at scale 1. EndMove restarts the clip,
 * hides helpAction and shows icon, and FinishHold hides col and hieu_ung.
 */
using UnityEngine;

public class Lv9_KeoMaySay : CanHold {
	public GameObject col, hieu_ung, icon, helpAction;
	private Renderer ren;
	private Animation anim;
    public override void Prepare () {
		ren = GetComponent<Renderer>();
		anim = icon.GetComponent<Animation>();
    }
    public override void StartHold () {
		col.SetActive(true);
		hieu_ung.SetActive(true);
		helpAction.SetActive(true);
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
		helpAction.SetActive(false);
		icon.SetActive(true);

        Color color = ren.material.color;
        color.a = 1f;
        ren.material.color = color;
	}
    public override void FinishHold () {
		col.SetActive(false);
		// Unity's == reports a destroyed object as null, so this skips hieu_ung once it has been
		// destroyed.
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
