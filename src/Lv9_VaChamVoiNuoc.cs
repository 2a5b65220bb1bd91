/*
 * While an "lv9_voi_nuoc" object stays in the trigger, each callback lowers the emission of every
 * bot foam system by 0.3. Once bot[0] has stopped, the foam is switched off, voi_nuoc's drag is
 * disabled, hieu_ung is destroyed, voi_nuoc returns to trans_origin, and actionMaySay runs 0.5 s
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv9_VaChamVoiNuoc : MonoBehaviour {
	public GameObject voi_nuoc, hieu_ung;
	public ParticleSystem[] bot;

	public Transform trans_origin;
	private bool isDone;

	void OnTriggerStay2D(Collider2D col) {
		if (col.gameObject.tag == "lv9_voi_nuoc" && isDone == false) {
            if (bot[0].emissionRate <= 0f) {
                StartCoroutine(_complete(col.gameObject));
            } else {
                for (int i = 0; i < bot.Length; i++) {
                    bot[i].emissionRate -= 0.3f;
                }
            }
		}
	}

	IEnumerator _complete(GameObject col) {
		isDone = true;
		this.gameObject.GetComponent<Collider2D>().enabled = false;

		voi_nuoc.gameObject.GetComponent<Lv9_KeoVoiNuoc>().enabled = false;
		for (int i = 0; i < bot.Length; i++) {
			bot[i].gameObject.SetActive(false);
		}
		// Lv9_KeoVoiNuoc.FinishHold skips hieu_ung once it is gone.
		Destroy(hieu_ung);

		iTween.MoveTo(voi_nuoc, iTween.Hash(
            "position", trans_origin.position,
            "time", 0.5f,
            "easetype", iTween.EaseType.linear
        ));
		AudioManager.ins.PlayMusic("done", 0);
		Lv9_NhanVat.ins.doneAction();

		GM_Particle.ins.showParticle(0, this.transform);
		yield return new WaitForSeconds(0.5f);

		Lv9_GM_UI.ins.actionMaySay();
	}
}
