/*
 * Plays the character's reaction when a step ends: it plays the done sound, fires the "noi"
 * trigger, waits and then fires "dung". The static ins is set in Start and is used by the step
 * scripts.
 */
using UnityEngine;
using System.Collections;

public class Lv8_NhanVat : MonoBehaviour {

	Animator nhan_vat;
	public static Lv8_NhanVat ins;

    void Start()
    {
        ins = this;
        nhan_vat = GetComponent<Animator>();
    }
    public void doneAction(){
		StartCoroutine(_doneAction());
	}

    IEnumerator _doneAction()
    {
        AudioManager.ins.PlayMusic("done", 0);
        AudioManager.ins.HoanThanhAction();
        nhan_vat.SetTrigger("noi");
        RuntimeAnimatorController ac = nhan_vat.runtimeAnimatorController;
        // The wait uses the length of the first clip listed in the controller, whatever clip "noi"
        // plays.
        float time = ac.animationClips[0].length;
        yield return new WaitForSeconds(time);
        nhan_vat.SetTrigger("dung");
    }
}
