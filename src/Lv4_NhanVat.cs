/*
 * Runs the level 4 dialogue on one AudioSource, so lines play one after another. CoGiao plays clip
 * 0 while the teacher's skeleton loops "noichuyen", then sets "dung" and starts the form step in
 * Lv4_GM_LamHoSo. DoiThoai plays clip 1 for the teacher and then clip 2 for the character under
 * the "noi" trigger. It then calls GM_Complete_Level.Complete, so clip needs at least three
 * entries.
 */
using UnityEngine;
using System.Collections;

public class Lv4_NhanVat : MonoBehaviour {
	public SkeletonAnimation co_giao;
	public AudioClip[] clip;
	public static Lv4_NhanVat ins;
	Animator nhan_vat;
	AudioSource musicSource;

	void Start () {
		ins = this;
		nhan_vat = GetComponent<Animator> ();
		musicSource = GetComponent<AudioSource> ();
	}

	public void CoGiao(){
		StartCoroutine (_Cogiao ());
	}

	public void DoiThoai(){
		StartCoroutine (_DoiThoai ());
	}

	IEnumerator _Cogiao(){
		// Track 0 is set to loop, so the talking animation keeps repeating until "dung" replaces
		// it after the clip's length.
		co_giao.state.SetAnimation (0, "noichuyen", true);
		musicSource.clip = clip [0];
		musicSource.loop = false;
		musicSource.Play ();
		yield return new WaitForSeconds (clip [0].length);
		co_giao.state.SetAnimation (0, "dung", true);
		Lv4_GM_LamHoSo.ins.LamHoSo ();
	}

	IEnumerator _DoiThoai(){
		co_giao.state.SetAnimation (0, "noichuyen", true);
		musicSource.clip = clip [1];
		musicSource.loop = false;
		musicSource.Play ();
		yield return new WaitForSeconds (clip [1].length);
		co_giao.state.SetAnimation (0, "dung", true);
		// The character only starts speaking after the teacher's clip has finished and the teacher
		// is back on "dung", so the two voices never overlap.
		nhan_vat.SetTrigger ("noi");
		musicSource.clip = clip [2];
		musicSource.loop = false;
		musicSource.Play ();
		yield return new WaitForSeconds (clip [2].length);
		nhan_vat.SetTrigger ("dung");
		GM_Complete_Level.ins.Complete ();
	}
}
