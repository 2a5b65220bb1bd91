/*
 * Starts when an "lv8_ban_tay" object enters. ban_tay visits each trans_move_ban_tay point while
 * the matching dau_goi sprite fades out and the matching bot system switches on, then drops to
 * world y -5, and actionVoiNuoc runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv9_VaChamBanTay : MonoBehaviour {
	public GameObject ban_tay;
	public Animator anim_ban_tay;
	public GameObject[] dau_goi;
	public ParticleSystem[] bot;
	public Transform[] trans_move_ban_tay;
	private bool isDone;
    void Start() {
    }

    void OnTriggerEnter2D(Collider2D col) {
        if (col.gameObject.tag == "lv8_ban_tay" && isDone == false) {
			StartCoroutine(_xoaKem(col.gameObject));
        }
    }

	IEnumerator _xoaKem(GameObject col) {
		// Disabling this collider first keeps a second entry from restarting the sequence.
		this.gameObject.GetComponent<Collider2D>().enabled = false;
		col.GetComponent<Lv9_KeoBanTay>().hideHelp();
		col.GetComponent<Lv9_KeoBanTay>().enabled = false;

		// dau_goi and bot need at least as many entries as trans_move_ban_tay. Each point takes 2
		// s: 0.5 s moving and 1.5 s with anim_ban_tay enabled.
		for (int i = 0; i < trans_move_ban_tay.Length; i++) {
			iTween.MoveTo(ban_tay, iTween.Hash(
				"position", trans_move_ban_tay[i].position,
				"time", 0.5f,
				"easetype", iTween.EaseType.linear
			));
			yield return new WaitForSeconds(0.5f);
			anim_ban_tay.enabled = true;
			iTween.ColorTo(this.dau_goi[i], iTween.Hash(
				"a", 0f,
				"time", 1.5f
			));
			bot[i].gameObject.SetActive(true);
			yield return new WaitForSeconds(1.5f);
			anim_ban_tay.enabled = false;
		}

		yield return new WaitForSeconds(0.3f);

		GM_Particle.ins.showParticle(0, this.transform);

		iTween.MoveTo(ban_tay, iTween.Hash(
			"y", -5f,
			"time", 0.5f,
			"easetype", iTween.EaseType.linear
		));
		yield return new WaitForSeconds(0.5f);

		Lv9_GM_UI.ins.actionVoiNuoc();
    }
}
