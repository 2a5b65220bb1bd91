/*
 * Drives the bathing scene: Start opens the first item, and later steps are reached through the
 * static ins. For example, Lv1_Button_XaNuoc calls actionSuaTam, and Lv1_VaChamBanTay calls one of
 * the two faucet steps. Items already in place only get their collider, collision zone and hint
 * turned on. Items that must come back first slide to their rest transform through _moveAction or
 * _actionVoiNuoc. actionChuyenCanh fades out, destroys Canh_1 and activates Canh_2.
 */
using UnityEngine;
using System.Collections;

public class Lv1_GM_Game : MonoBehaviour {
    public GameObject bg_chuyencanh;
    public GameObject Canh_1;
    public GameObject Canh_2;
    public GameObject van_nuoc;
    public GameObject sua_tam;
    public GameObject dau_goi;
    public GameObject bong_tam;
    public GameObject ban_tay;
    public GameObject voi_nuoc;
    public GameObject luoc;
    public GameObject no_toc;
    public GameObject can_xa_nuoc;
    public GameObject khan_tam;
    public GameObject vc_sua_tam;
    public GameObject vc_dau_goi;
    public GameObject vc_bong_tam;
    public GameObject vc_ban_tay;
    public GameObject vc_voi_nuoc_sua_tam;
    public GameObject vc_voi_nuoc_dau_goi;
    public GameObject vc_luoc;
    public GameObject vc_no_toc;
    public GameObject vs_khan_tam;
    public GameObject helpVanNuoc;
    public GameObject helpSuaTam;
    public GameObject helpDauGoi;
    public GameObject helpBongTam;
    public GameObject helpBanTay;
    public GameObject helpVoiNuoc;
    public GameObject helpVoiNuocDauGoi;
    public GameObject helpLuoc;
    public GameObject helpNoToc;
    public GameObject helpCanXaNuoc;
    public GameObject helpKhanTam;
    public Transform trans_bong_tam;
    public Transform trans_ban_tay;
    public Transform trans_voi_nuoc;
    public Transform trans_luoc;
    public Transform trans_no_toc;

    public static Lv1_GM_Game ins;

    void Start()
    {
        ins = this;
        actionVanNuoc();
    }

    /// <summary>
    /// The first step needs no movement and no collision zone; only the collider and hint are
    /// turned on.
    /// </summary>
    public void actionVanNuoc()
    {
        van_nuoc.GetComponent<Collider2D>().enabled = true;
        helpVanNuoc.SetActive(true);
    }

    public void actionSuaTam()
    {
        sua_tam.GetComponent<Collider2D>().enabled = true;
        vc_sua_tam.SetActive(true);
        helpSuaTam.SetActive(true);
    }

    public void actionDauGoi()
    {
        dau_goi.GetComponent<Collider2D>().enabled = true;
        vc_dau_goi.SetActive(true);
        helpDauGoi.SetActive(true);
    }

    public void actionBongTam()
    {
        StartCoroutine(_moveAction(vc_bong_tam, bong_tam, helpBongTam, trans_bong_tam));
    }

    public void actionBanTay()
    {
        StartCoroutine(_moveAction(vc_ban_tay, ban_tay, helpBanTay, trans_ban_tay));
    }

    public void actionVoiNuocSuaTam()
    {
        StartCoroutine(_actionVoiNuoc(vc_voi_nuoc_sua_tam, voi_nuoc, helpVoiNuoc, trans_voi_nuoc));
    }

    /// <summary>
    /// The same faucet is reused for the shampoo step, so its Lv1_KeoVoiNuoc action hint is swapped
    /// to helpVoiNuocDauGoi before the shared move. The item hint passed in stays helpVoiNuoc in
    /// both steps.
    /// </summary>
    public void actionVoiNuocDauGoi()
    {
        voi_nuoc.GetComponent<Lv1_KeoVoiNuoc>().helpAction = helpVoiNuocDauGoi;
        StartCoroutine(_actionVoiNuoc(vc_voi_nuoc_dau_goi, voi_nuoc, helpVoiNuoc, trans_voi_nuoc));
    }

    /// <summary>
    /// Because the comb goes through _actionVoiNuoc, it needs a Lv1_KeoVoiNuoc component rather
    /// than Lv1_KeoSuaTam.
    /// </summary>
    public void actionLuoc()
    {
        StartCoroutine(_actionVoiNuoc(vc_luoc, luoc, helpLuoc, trans_luoc));
    }

    public void actionNoToc()
    {
        StartCoroutine(_moveAction(vc_no_toc, no_toc, helpNoToc, trans_no_toc));
    }

    public void actionCanXaNuoc()
    {
        // Completing this step is handed to the Lv1_Button_CanXaNuoc singleton.
        Lv1_Button_CanXaNuoc.ins.Complete();
    }

    public void actionKhanTam()
    {
        khan_tam.GetComponent<Collider2D>().enabled = true;
        vs_khan_tam.SetActive(true);
        helpKhanTam.SetActive(true);
    }

    public void actionChuyenCanh()
    {
        StartCoroutine(_ChuyenCanh());
    }

    /// <summary>
    /// The tween takes 0.5 s and the waits total 0.2 + 0.3 s, so the zone, Lv1_KeoSuaTam and hint
    /// are enabled only after the item arrives.
    /// </summary>
    IEnumerator _moveAction(GameObject va_cham, GameObject action, GameObject helpAction, Transform trans_origin)
    {
        iTween.MoveTo(action, iTween.Hash("position", trans_origin.position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(0.2f);
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.3f);
        va_cham.SetActive(true);
        action.GetComponent<Lv1_KeoSuaTam>().enabled = true;
        helpAction.SetActive(true);
    }

    /// <summary>
    /// Uses the same timing as _moveAction, for items held through Lv1_KeoVoiNuoc.
    /// </summary>
    IEnumerator _actionVoiNuoc(GameObject va_cham, GameObject action, GameObject helpAction, Transform trans_origin)
    {
        iTween.MoveTo(action, iTween.Hash("position", trans_origin.position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(0.2f);
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.3f);
        va_cham.SetActive(true);
        action.GetComponent<Lv1_KeoVoiNuoc>().enabled = true;
        helpAction.SetActive(true);
    }

    /// <summary>
    /// This is the same transition as the first scene: the overlay fades in over 1.5 s within 2 s
    /// of waits, then Canh_1 is destroyed and Canh_2 is shown.
    /// </summary>
    IEnumerator _ChuyenCanh()
    {
        AudioManager.ins.PlayMusic("ui", 5);
        iTween.ColorTo(bg_chuyencanh, iTween.Hash("a", 1f, "time", 1.5f));
        yield return new WaitForSeconds(0.5f);
        yield return new WaitForSeconds(1.5f);
        AudioManager.ins.PlayMusic("ui", 4);
        bg_chuyencanh.SetActive(false);
        Destroy(Canh_1);
        Canh_2.SetActive(true);
    }
}
