/*
 * Plays the level 3 character's voice lines in turn. Each NhanVatNoi plays clip[num] under the
 * "noi" trigger, waits the clip's length, switches to "dung" and advances num.
 */
using UnityEngine;
using System.Collections;

public class Lv3_NhanVat : MonoBehaviour {
	public AudioClip[] clip;
	public static Lv3_NhanVat ins;
	Animator nhan_vat;
	AudioSource musicSource;
	int num;

	void Start () {
		ins = this;
		nhan_vat = GetComponent<Animator> ();
		musicSource = GetComponent<AudioSource> ();
		NhanVatNoi ();
	}

	public void NhanVatNoi(){
		StartCoroutine (_Noi ());
	}

	IEnumerator _Noi(){
		nhan_vat.SetTrigger ("noi");
		musicSource.clip = clip [num];
		musicSource.loop = false;
		musicSource.Play ();
		yield return new WaitForSeconds (clip [num].length);
		nhan_vat.SetTrigger ("dung");
		num++;
		// After the first line, run from Start, the game UI appears. After the second, which the
		// bag popup's showPopup starts, the bag items are revealed; a call beyond the clip count
		// would index past the array.
		if (num == 1) {
			Lv3_GM_Game.ins.ShowUI();
		} else if (num == 2) {
			Lv3_Popup_XepTui.ins.ShowObj();
		}
	}
}
