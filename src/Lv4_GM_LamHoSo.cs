/*
 * Holds the level 4 form as a singleton. LamHoSo, called when the teacher's first line ends in
 * Lv4_NhanVat, slides ho_so_dang_ky to local x -2.7 with a bounce. A sound plays 0.2 s in, and
 * once the full 0.5 s has passed the form's own Animation plays.
 */
using UnityEngine;
using System.Collections;

public class Lv4_GM_LamHoSo : MonoBehaviour {
	public GameObject ho_so_dang_ky;
	public static Lv4_GM_LamHoSo ins;

	void Start () {
		ins = this;
	}

	public void LamHoSo(){
		StartCoroutine (_LamHoSo ());
	}

	IEnumerator _LamHoSo(){
		iTween.MoveTo (ho_so_dang_ky, iTween.Hash ("x", -2.7, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
		yield return new WaitForSeconds (0.2f);
		AudioManager.ins.PlayMusic ("ui", 1);
		yield return new WaitForSeconds (0.3f);
		ho_so_dang_ky.GetComponent<Animation> ().Play ();
	}
}
