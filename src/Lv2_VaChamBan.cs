/*
 * Placement zone for one item: it accepts only an lv2_vat_pham object whose Lv2_KeoDoTuLanh.stt
 * equals its own, reports that stt to checkDone, then destroys both itself and the item.
 */
using UnityEngine;

public class Lv2_VaChamBan : MonoBehaviour {
	public int stt;
	void Start () {
	
	}

	public GameObject vat_pham_done;
	void OnTriggerEnter2D(Collider2D col) {
		if(col.gameObject.tag == "lv2_vat_pham" && stt == col.gameObject.GetComponent<Lv2_KeoDoTuLanh>().stt){
			col.gameObject.GetComponent<Lv2_KeoDoTuLanh>().hideHelp();
			col.gameObject.GetComponent<Lv2_KeoDoTuLanh>().enabled = false;
			vat_pham_done.SetActive(true);
			GM_Particle.ins.showParticle(0, transform);
			AudioManager.ins.PlaySingle("done", 0, false);
			Lv2_GM_TuLanh.ins.checkDone(stt);
			Destroy(gameObject);
			Destroy(col.gameObject);
		}
	}
}
