/*
 * Tray trigger. When a disc tagged "lv6_dia_cd" enters, it disables its own collider so only the
 * first disc counts. It then destroys the dragged disc, shows the seated disc and advances the
 * popup.
 */
using UnityEngine;

public class Lv6_VaChamKhayDia : MonoBehaviour {
	public GameObject dia_tren_khay;

	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag == "lv6_dia_cd"){
			gameObject.GetComponent<Collider2D>().enabled = false;
			col.gameObject.GetComponent<Lv6_KeoDiaVaoKhay>().hideHelp();

			Destroy(col.gameObject);

			dia_tren_khay.SetActive(true);

			GM_Particle.ins.showParticle(0,transform);
			AudioManager.ins.PlaySingle("done",0,false);

			Lv6_Popup_DauDia.ins.actionPlayCD();
		}
	}
}
