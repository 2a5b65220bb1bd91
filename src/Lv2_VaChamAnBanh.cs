/*
 * Eating zone: an object tagged lv2_an_banh that enters is pulled to the zone's centre over 0.7 s,
 * spinning 720 degrees and shrinking to 0.2 scale, and is then destroyed. The character then
 * reacts, and the level completes 1.5 s later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Lv2_VaChamAnBanh : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D col) {
		if(col.gameObject.tag == "lv2_an_banh"){
			StartCoroutine(_Done(col.gameObject));
		}
	}

	IEnumerator _Done(GameObject col){
		// Disabling this collider first keeps a second entry from starting another run of _Done.
		gameObject.GetComponent<Collider2D>().enabled = false;
		col.GetComponent<Lv2_KeoBanhDeAn>().enabled = false;
		AudioManager.ins.PlaySingleLoop("effect", 3);
		iTween.MoveTo(col.gameObject, iTween.Hash("position", gameObject.transform.position, "time", 0.7f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(col.gameObject, iTween.Hash("rotation", new Vector3(0,0,720), "time", 0.7f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(col.gameObject, iTween.Hash("scale", new Vector3(0.2f,0.2f ,0.2f), "time", 0.7f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.7f);
		AudioManager.ins.StopSingle("effect", 3);
		Destroy(col);
		GM_Particle.ins.showParticle(0, transform);
		Lv2_NhanVat.ins.doneAction();
		yield return new WaitForSeconds(1.5f);
		GM_Complete_Level.ins.Complete();
	}
}
