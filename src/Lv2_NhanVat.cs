/*
 * Controls the character's Spine SkeletonAnimation. On Start it plays the attached AudioSource
 * with the NOICHUYEN loop for the clip's length, then switches to dung1 and starts the level
 * through actionTuLanhDong. doneAction plays cuoi with a sound for 2 s, then returns to dung1.
 */
using UnityEngine;
using System.Collections;

public class Lv2_NhanVat : MonoBehaviour {
	public static Lv2_NhanVat ins;
	SkeletonAnimation nv;
	void Start () {
		ins = this;
		nv = gameObject.GetComponent<SkeletonAnimation>();
		StartCoroutine(_Start());
	}

	public void doneAction(){
		StartCoroutine(_doneAction());
	}

	IEnumerator _doneAction(){
		nv.state.SetAnimation(0, "cuoi", true);
		AudioManager.ins.PlayMusic("done", 0);
		AudioManager.ins.HoanThanhAction();
		yield return new WaitForSeconds(2);
		nv.state.SetAnimation(0, "dung1", true);
	}

	IEnumerator _Start(){
		GetComponent<AudioSource>().Play();
		nv.state.SetAnimation(0, "NOICHUYEN", true);
		yield return new WaitForSeconds(GetComponent<AudioSource>().clip.length);
		nv.state.SetAnimation(0, "dung1", true);
		GetComponent<AudioSource>().Stop();
		Lv2_GM_Action.ins.actionTuLanhDong();
	}
}
