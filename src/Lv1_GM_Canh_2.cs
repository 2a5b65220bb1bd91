/*
 * Runs the third scene's item steps, starting with the BB cream in Start. Each public action
 * slides one item back to its rest transform, then turns on its collision zone, its Lv1_KeoSuaTam
 * hold handling and its hint. Lv1_VaChamBanTayKemBB calls actionDongPhuc through the static ins
 * once the cream has been wiped off.
 */
using UnityEngine;
using System.Collections;

public class Lv1_GM_Canh_2 : MonoBehaviour {
    public GameObject kem_bb;
    public GameObject nuoc_hoa_hong;
    public GameObject dong_phuc;
    public GameObject ban_tay;
    public GameObject vc_kem_bb;
    public GameObject vc_nuoc_hoa_hong;
    public GameObject vc_dong_phuc;
    public GameObject vc_ban_tay;
    public GameObject helpKemBB;
    public GameObject helpNuocHoaHong;
    public GameObject helpDongPhuc;
    public GameObject helpBanTay;
    public Transform trans_kem_bb;
    public Transform trans_ban_tay;
    public Transform trans_hoa_hong;
    public Transform trans_dong_phuc;

    public static Lv1_GM_Canh_2 ins;

    void Start()
    {
        ins = this;
        actionKemBB();
    }

    public void actionKemBB()
    {
        StartCoroutine(_moveAction(vc_kem_bb, kem_bb, helpKemBB, trans_kem_bb));
    }

    public void actionBanTay()
    {
        StartCoroutine(_moveAction(vc_ban_tay, ban_tay, helpBanTay, trans_ban_tay));
    }

    public void actionNuocHoaHong()
    {
        StartCoroutine(_moveAction(vc_nuoc_hoa_hong, nuoc_hoa_hong, helpNuocHoaHong, trans_hoa_hong));
    }

    public void actionDongPhuc()
    {
        StartCoroutine(_moveAction(vc_dong_phuc, dong_phuc, helpDongPhuc, trans_dong_phuc));
    }

    /// <summary>
    /// This coroutine is shared by every item. The 0.2 s and 0.3 s waits total the 0.5 s tween, so
    /// the zone, hold handling and hint appear only after the item arrives. Each item passed in
    /// must carry a Lv1_KeoSuaTam component.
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
    /// Uses the same timing as _moveAction, but enables Lv1_KeoVoiNuoc on the item instead.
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
}
