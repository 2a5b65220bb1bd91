/*
 * Runs the first scene as a chain of coroutines: Start shows the clock popup, and the clock button
 * calls actionNhanVatNoi. The character then speaks, after which actionLoKemDr brings in the
 * toothpaste and toothbrush. Collision scripts call back through the static ins: actionCocNuoc
 * after brushing, and actionChuyenCanh after the cup, which swaps Canh_0 for Canh_1. Each step
 * turns on a collider or hold script and a hint only after its slide-in ends.
 */
using UnityEngine;
using System.Collections;

public class Lv1_GM_Canh_0 : MonoBehaviour {
    public GameObject bg_popup;
    public GameObject bg_chuyencanh;
    public GameObject nhan_vat;
    public GameObject Canh_0;
    public GameObject Canh_1;
    public GameObject dong_ho;
    public GameObject lo_kem_dr;
    public GameObject ban_chai_dr;
    public GameObject coc_nuoc;
    public GameObject helpLoKemDr;
    public GameObject helpCocNuoc;
    public Transform trans_lo_kem_dr;
    public Transform trans_ban_chai_dr;
    public Transform trans_coc_nuoc;

    /// <summary>
    /// Assigned in Start; the clock button and the brushing trigger reach this scene through it, so
    /// it holds a value only once Start has run.
    /// </summary>
    public static Lv1_GM_Canh_0 ins;

    void Start()
    {
        ins = this;
        actionDongHo();
    }

    public void actionDongHo()
    {
        StartCoroutine(_actionDongHo());
    }

    public void actionNhanVatNoi()
    {
        StartCoroutine(_actionNhanVatNoi());
    }

    public void actionLoKemDr()
    {
        StartCoroutine(_actionLoKemDr());
    }

    public void actionDanhRang()
    {

    }

    public void actionCocNuoc()
    {
        StartCoroutine(_actionCocNuoc());
    }

    public void actionChuyenCanh()
    {
        StartCoroutine(_ChuyenCanh());
    }

    /// <summary>
    /// The 0.2 s and 0.3 s waits match the 0.5 s slide to local x 0, so the clock's collider turns
    /// on only when it is in place. The looping effect then plays until the clock button stops it.
    /// </summary>
    IEnumerator _actionDongHo()
    {
        bg_popup.SetActive(true);
        iTween.MoveTo(dong_ho, iTween.Hash("x", 0, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
        yield return new WaitForSeconds(0.2f);
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.3f);
        dong_ho.GetComponent<Collider2D>().enabled = true;
        AudioManager.ins.PlaySingleLoop("effect", 4);
    }

    IEnumerator _actionNhanVatNoi()
    {
        iTween.MoveTo(nhan_vat, iTween.Hash("x", 0.16f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "isloca", true));
        yield return new WaitForSeconds(0.2f);
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.3f);
        nhan_vat.GetComponent<Animator>().SetTrigger("noi");
        GetComponent<AudioSource>().Play();
        // Waits for the full length of the voice clip on this object's AudioSource, so the
        // speaking animation lasts as long as the speech before the toothpaste step begins.
        yield return new WaitForSeconds(GetComponent<AudioSource>().clip.length);
        nhan_vat.GetComponent<Animator>().SetTrigger("dung");
        GetComponent<AudioSource>().Stop();
        actionLoKemDr();
    }

    /// <summary>
    /// The toothbrush tween starts 0.2 s after the toothpaste one, and both take 0.5 s. The waits
    /// total 0.7 s, so both items have arrived before the toothpaste collider and hint are enabled.
    /// </summary>
    IEnumerator _actionLoKemDr()
    {
        iTween.MoveTo(lo_kem_dr, iTween.Hash("position", trans_lo_kem_dr.position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(0.2f);
        AudioManager.ins.PlayMusic("ui", 1);
        iTween.MoveTo(ban_chai_dr, iTween.Hash("position", trans_ban_chai_dr.position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(0.2f);
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.3f);
        lo_kem_dr.GetComponent<Collider2D>().enabled = true;
        helpLoKemDr.SetActive(true);
    }

    IEnumerator _actionCocNuoc()
    {
        iTween.MoveTo(coc_nuoc, iTween.Hash("position", trans_coc_nuoc.position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(0.2f);
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.3f);
        // Turning on the cup's Lv1_KeoSuaTam enables its hold handling; Lv1_VaChamBanChaiDr
        // finishes the cup when it enters that trigger.
        coc_nuoc.GetComponent<Lv1_KeoSuaTam>().enabled = true;
        helpCocNuoc.SetActive(true);
    }

    IEnumerator _ChuyenCanh()
    {
        AudioManager.ins.PlayMusic("ui", 5);
        // Fades the transition overlay's alpha to 1 over 1.5 s; the two waits add to 2 s, so the
        // fade finishes before the scene swap.
        iTween.ColorTo(bg_chuyencanh, iTween.Hash("a", 1f, "time", 1.5f));
        yield return new WaitForSeconds(0.5f);
        yield return new WaitForSeconds(1.5f);
        AudioManager.ins.PlayMusic("ui", 4);
        bg_chuyencanh.SetActive(false);
        // Destroying the whole first scene leaves only Canh_1 active.
        Destroy(Canh_0);
        Canh_1.SetActive(true);
    }
}
