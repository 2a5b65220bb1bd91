/*
 * Plays the character's reaction to a finished task: a done sound, the "noi" trigger, and then the
 * "dung" trigger. Collision scripts reach it through the static ins.
 */
using UnityEngine;
using System.Collections;

public class Lv1_NhanVat : MonoBehaviour {
    private Animator nhan_vat;
    public static Lv1_NhanVat ins;

    void Start()
    {
        ins = this;
        nhan_vat = GetComponent<Animator>();
    }

    public void doneAction()
    {
        StartCoroutine(_doneAction());
    }

    IEnumerator _doneAction()
    {
        AudioManager.ins.PlayMusic("done", 0);
        AudioManager.ins.HoanThanhAction();
        nhan_vat.SetTrigger("noi");
        RuntimeAnimatorController ac = nhan_vat.runtimeAnimatorController;
        // The wait uses the length of the controller's first listed clip.
        float time = ac.animationClips[0].length;
        yield return new WaitForSeconds(time);
        nhan_vat.SetTrigger("dung");
    }
}
