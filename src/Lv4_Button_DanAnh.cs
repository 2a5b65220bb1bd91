/*
 * Photo button for level 4. A click stops its idle Animation and resets scale to 1, since a
 * stopped clip leaves the scale where it was. After 0.2 s the photo moves onto trans_anh_the over
 * 0.5 s, with a sound and particle 0. After 1.5 s more, Lv4_Popup_DangKy.Complete is called.
 */
using UnityEngine;
using System.Collections;

public class Lv4_Button_DanAnh : ButtonOver {
	public Transform trans_anh_the;

	public override void Click(){
		StartCoroutine (_DanAnh ());
	}

	IEnumerator _DanAnh(){
		GetComponent<Animation> ().Stop ();
		transform.localScale = new Vector3 (1, 1, 1);
		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo (gameObject, iTween.Hash ("position", trans_anh_the.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		AudioManager.ins.PlaySingle ("done", 0, false);
		GM_Particle.ins.showParticle (0, transform);
		yield return new WaitForSeconds (1.5f);
		Lv4_Popup_DangKy.ins.Complete ();
	}
}
