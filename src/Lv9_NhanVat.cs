/*
 * Sequences this object's Animator triggers. Start sets "noi", plays the AudioSource clip and,
 * after the clip's full length, sets "dung" and starts the level through Lv9_GM_UI.StartGame.
 * doneAction, called after each finished step, repeats "noi" then "dung" with a done sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv9_NhanVat : MonoBehaviour {
	private Animator nhan_vat;

    private AudioSource musicSource;
    public static Lv9_NhanVat ins;



    void Start() {
		ins = this;
		nhan_vat = GetComponent<Animator>();
        musicSource = GetComponent<AudioSource>();

		NhanVatNoi();
    }

    public void NhanVatNoi () {
        StartCoroutine(_Noi());
    }

    public void doneAction() {
		StartCoroutine(_doneAction());
	}

	IEnumerator _doneAction() {
        AudioManager.ins.PlayMusic("done", 0);
		AudioManager.ins.HoanThanhAction();
		nhan_vat.SetTrigger("noi");
		RuntimeAnimatorController ac = nhan_vat.runtimeAnimatorController;
		// The wait lasts as long as the first clip in the controller's list, whichever clip that
		// is.
		float time = ac.animationClips[0].length;
		yield return new WaitForSeconds(time);
		nhan_vat.SetTrigger("dung");
	}

	IEnumerator _Noi () {

        nhan_vat.SetTrigger("noi");
        musicSource.Play();

        yield return new WaitForSeconds(musicSource.clip.length);

        nhan_vat.SetTrigger("dung");
        Lv9_GM_UI.ins.StartGame();
    }
}
