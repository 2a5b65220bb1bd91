/*
 * Bag trigger for level 3. Each object tagged lv3_do_vat that enters has its help hidden and its
 * drag script disabled, then is pulled to the bag's position and shrunk to 0.3 over 0.5 s. It is
 * then destroyed with a sound and particle. The fifth arrival calls Lv3_Popup_XepTui.Complete.
 */
using UnityEngine;
using System.Collections;

public class Lv3_VaChamTuiDo : MonoBehaviour {
	int num;

	void Start () {
	}
	
	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "lv3_do_vat") {
			StartCoroutine (_moveVaoTui (col.gameObject));
		}
	}

	IEnumerator _moveVaoTui(GameObject col){
		col.GetComponent<Lv3_KeoDoVat>().hideHelp();
		// Disabling the drag script stops the player from pulling the item back out during the
		// tween.
		col.GetComponent<Lv3_KeoDoVat> ().enabled = false;
		iTween.MoveTo (col, iTween.Hash ("position", transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (col, iTween.Hash ("scale", new Vector3 (0.3f, 0.3f, 0.3f), "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		AudioManager.ins.PlaySingle ("done", 0, false);
		GM_Particle.ins.showParticle (1, transform);
		Destroy (col);
		num++;
		// The check is for exactly 5, so Complete fires once, on the fifth item, regardless of how
		// many items the popup holds.
		if (num == 5) {
			Lv3_Popup_XepTui.ins.Complete ();
		}
	}
}
