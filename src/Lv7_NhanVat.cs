/*
 * Controls the character's Animator triggers. On Start it sets the noi trigger and plays the
 * attached AudioSource. When the clip's length has passed, it sets dung and calls
 * Lv7_GM_Game.ins.actionNhip. doneAction plays the done sounds, then holds noi for the length of
 * the controller's first clip before returning to dung.
 */
using UnityEngine;
using System.Collections;

public class Lv7_NhanVat : MonoBehaviour {
    Animator nhan_vat;
    public static Lv7_NhanVat ins;
    private AudioSource musicSource;
	// Use this for initialization
	void Start () {
        // ins is set before NhanVatNoi, but other scripts reach this object only through ins, so
        // they must run after this Start.
        ins = this;
        nhan_vat = GetComponent<Animator>();
        musicSource = GetComponent<AudioSource>();
        NhanVatNoi();
	}

    public void NhanVatNoi()
    {
        StartCoroutine(_Noi());
    }

    public void doneAction()
    {
        StartCoroutine(_doneAction());
    }
    IEnumerator _doneAction()
    {
        AudioManager.ins.PlaySingle("done", 0, false);
        AudioManager.ins.HoanThanhAction();
        nhan_vat.SetTrigger("noi");
        RuntimeAnimatorController ac = nhan_vat.runtimeAnimatorController; //Get Animator controller 
        float time = ac.animationClips[0].length; //Get animationclip length
        yield return new WaitForSeconds(time);
        nhan_vat.SetTrigger("dung");
    }
    IEnumerator _Noi()
    {
        nhan_vat.SetTrigger("noi");
        musicSource.Play();
        // The wait is tied to the clip length, so the manager's next step starts only after the
        // voice line ends.
        yield return new WaitForSeconds(musicSource.clip.length);
        nhan_vat.SetTrigger("dung");
        Lv7_GM_Game.ins.actionNhip();
    }
}
