/*
 * While an "lv9_may_say" object stays in the trigger, each callback lowers the alpha of every
 * giot_nuoc sprite by 0.009. Once giot_nuoc[0] is fully clear, may_say's drag is disabled,
 * hieu_ung is destroyed, may_say returns to trans_origin, and actionLuoc runs 0.5 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv9_VaChamMaySay : MonoBehaviour {
	public GameObject may_say, hieu_ung;
	public GameObject[] giot_nuoc;

	public Transform trans_origin;
	private bool isDone;

	private float time;
	private Renderer ren_nuoc_0;

    void Start() {
		ren_nuoc_0 = giot_nuoc[0].GetComponent<Renderer>();
    }

	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag == "lv9_may_say" && isDone == false) {
            AudioManager.ins.PlaySingle("effect", 0, true);
		}
	}

	void OnTriggerStay2D(Collider2D col) {
		if (col.gameObject.tag == "lv9_may_say" && isDone == false) {
            // Only giot_nuoc[0] is tested. From alpha 1 it reaches about -0.008 after 112
            // callbacks, and the next callback completes the step.
            if (ren_nuoc_0.material.color.a <= 0f) {
                StartCoroutine(_complete(col.gameObject));
            } else {
                for (int i = 0; i < giot_nuoc.Length; i++) {
                    Renderer ren = giot_nuoc[i].GetComponent<Renderer>();
                    Color col_nuoc = ren.material.color;
                    col_nuoc.a -= 0.009f;

                    ren.material.color = col_nuoc;
                }
            }
		}
	}

	IEnumerator _complete(GameObject col) {
		// isDone is set before the first yield, so later stay callbacks in the same contact do
		// nothing.
		isDone = true;
		this.gameObject.GetComponent<Collider2D>().enabled = false;

		may_say.gameObject.GetComponent<Lv9_KeoMaySay>().enabled = false;
		may_say.gameObject.GetComponent<Lv9_KeoMaySay>().hideHelp();

		Destroy(hieu_ung);

		iTween.MoveTo(may_say, iTween.Hash(
            "position", trans_origin.position,
            "time", 0.5f,
            "easetype", iTween.EaseType.linear
        ));
		AudioManager.ins.PlayMusic("done", 0);
		Lv9_NhanVat.ins.doneAction();

		GM_Particle.ins.showParticle(0, this.transform);
		yield return new WaitForSeconds(0.5f);

		Lv9_GM_UI.ins.actionLuoc();
	}
}
