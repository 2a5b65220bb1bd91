/*
 * Bowl zone with two responses chosen by tag. An lv2_thia_duong object runs the pour sequence and
 * then unlocks actionDauOliu; an lv2_qua_trung object is replaced by a spawned prefab_Trung
 * instance. Each run disables this collider first, so the zone takes one item until an action
 * method enables it again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Lv2_VaChamBatBanh : MonoBehaviour {
	public GameObject hideObj, prefab_Trung;	
	public GameObject[] duong_trong_thia;
	public GameObject long_do_trung;
	public Transform trans_thia_duong, trans_thia_duong_trong_bat, trans_qua_trung_trong_bat, trans_duong_trong_bat;

	/// <summary>
	/// Counts completed pours and indexes duong_trong_thia. Each pour hides entry num and shows
	/// entry num + 1, so the array needs num + 2 entries; for example, the first pour hides 0,
	/// shows 1 and leaves num at 1.
	/// </summary>
	int num;

	void OnTriggerEnter2D(Collider2D col) {
		if(col.gameObject.tag == "lv2_thia_duong"){
			StartCoroutine(_DoDuongVaoBat(col.gameObject));
		} else if(col.gameObject.tag == "lv2_qua_trung") {
			StartCoroutine(_DapTrung(col.gameObject));
		}
	}

	IEnumerator _DoDuongVaoBat(GameObject col){
		gameObject.GetComponent<Collider2D>().enabled = false;
		col.GetComponent<Collider2D>().enabled = false;
		col.GetComponent<Lv2_KeoSubVatPham>().hideHelp();
		col.GetComponent<Lv2_KeoSubVatPham>().enabled = false;
		iTween.MoveTo(col, iTween.Hash("position", trans_thia_duong_trong_bat.position, "time", 0.7f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.7f);
		AudioManager.ins.PlayMusic("ui",1);
		// This tween lasts 0.7 s: at 0.4 s its sorting order becomes 77 and the particle plays,
		// and at 0.7 s the object is hidden as the tween ends.
		iTween.MoveTo(duong_trong_thia[num], iTween.Hash("position", trans_duong_trong_bat.position, "time", 0.7f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.4f);
		duong_trong_thia[num].GetComponent<Renderer>().sortingOrder = 77;
		GM_Particle.ins.showParticle(0, transform);
		yield return new WaitForSeconds(0.3f);
		AudioManager.ins.PlaySingle("done", 0, false);
		duong_trong_thia[num].SetActive(false);
		iTween.MoveTo(col, iTween.Hash("position", trans_thia_duong.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		AudioManager.ins.PlayMusic("ui",1);
		yield return new WaitForSeconds(0.5f);
		Lv2_NhanVat.ins.doneAction();
		col.GetComponent<Lv2_KeoSubVatPham>().setOrder();
		duong_trong_thia[num + 1].SetActive(true);
		col.GetComponent<Lv2_KeoSubVatPham>().setOrder();
		num++;
		Lv2_GM_Action.ins.actionDauOliu();
	}

	IEnumerator _DapTrung(GameObject col){
		// Locks the other trung items first, so no second one can be dropped while this one is
		// replaced.
		Lv2_GM_Action.ins.disableTrung();
		gameObject.GetComponent<Collider2D>().enabled = false;
		col.GetComponent<Collider2D>().enabled = false;
		col.GetComponent<Lv2_KeoVatPham>().hideHelp();
		col.GetComponent<Lv2_KeoVatPham>().enabled = false;
		iTween.MoveTo(col, iTween.Hash("position", trans_qua_trung_trong_bat.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(col, iTween.Hash("rotation", new Vector3(0,0,-51), "time", 0.5f, "easetype", iTween.EaseType.linear));
		AudioManager.ins.PlayMusic("ui",1);
		yield return new WaitForSeconds(0.5f);
		Destroy(col);
		// The position is set on prefab_Trung before Instantiate, so the new copy appears at
		// trans_qua_trung_trong_bat.
		prefab_Trung.transform .position = trans_qua_trung_trong_bat.position;
		GameObject obj = Instantiate(prefab_Trung);
		AudioManager.ins.PlayMusic("effect",1);
		obj.GetComponent<Lv2_DapTrung>().showObj = long_do_trung;
	}
}
