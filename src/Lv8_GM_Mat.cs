/*
 * Drives a chain of steps through the static ins instance. Most actionX methods start a coroutine
 * that updates the side UI, waits 0.5 s, then plays an icon's Animation and enables the Collider2D
 * of the next object so it can be used. Start slides objUI to local x 3.18 and unlocks sua_rua_mat
 * first. Other scripts call these actions in turn; for example, Lv8_DuongDa calls actionBanTay
 * when it finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv8_GM_Mat : MonoBehaviour
{
    public GameObject objUI;
    public GameObject UI;
    public GameObject[] UI_ICON;
    public GameObject sua_rua_mat;
    public GameObject bot_bien;
    public GameObject voi_nuoc;
    public GameObject kem_duong_da;
    public GameObject ban_tay;
    public GameObject xong_hoi;
    public GameObject cay_nan_mun;
    public GameObject nhip;
    public GameObject dua_chuot;

    public GameObject icon_sua_rua_mat;
    public GameObject icon_voi_nuoc;
    public GameObject icon_kem_duong;
    public GameObject icon_xong_hoi;
    public GameObject icon_cay_nan_mun;
    public GameObject icon_nhip;
    public GameObject helpBanTay;
    public Transform trans_particle;

    public static Lv8_GM_Mat ins;
    // Use this for initialization
    void Start ()
    {
        ins = this;
        StartCoroutine(_showUI());
	}

    public void changeUI(int i)
    {
        // The coroutine runs on this component, so changeUI keeps working after the caller's own
        // coroutine ends.
        StartCoroutine(_changeUI(i));
    }

    /// <summary>
    /// Leaves the icon visible but marked as used: it stops its Animation, fades alpha to 0.6 over
    /// 0.1 s and resets scale to 1. The reset is needed because Animation.Stop leaves the last
    /// sampled scale in place.
    /// </summary>
    public void hideIcon(GameObject icon)
    {
        icon.SetActive(true);
        icon.GetComponent<Animation>().Stop();
        iTween.ColorTo(icon, iTween.Hash("a", 0.6f, "time", 0.1f));
        icon.transform.localScale = new Vector3(1, 1, 1);
    }
        
    public void actionBotBien()
    {
        StartCoroutine(_actionBotBien());
    }

    public void actionVoiNuoc()
    {
        StartCoroutine(_actionVoiNuoc());
    }

    public void actionKemDuongDa()
    {
        StartCoroutine(_actionKemDuongDa());
    }

    public void actionBanTay()
    {
        StartCoroutine(_actionBanTay());
    }

    public void actionXongHoi()
    {
        StartCoroutine(_actionXongHoi());
    }

    public void actionNanMun()
    {
        StartCoroutine(_actionNanMun());
    }

    public void actionNhip()
    {
        StartCoroutine(_actionNhip());
    }

    public void actionDuaChuot()
    {
        StartCoroutine(_actionDuaChuot());
    }

    IEnumerator _actionBotBien()
    {
        changeUI(0);
        yield return new WaitForSeconds(0.5f);
        // The collider stays off until the UI move has finished, so the object cannot be touched
        // during the tween.
        bot_bien.GetComponent<Collider2D>().enabled = true;
        bot_bien.GetComponent<Animation>().Play();
    }

    IEnumerator _actionVoiNuoc()
    {
        changeUI(1);
        yield return new WaitForSeconds(0.5f);
        icon_voi_nuoc.GetComponent<Animation>().Play();
        voi_nuoc.GetComponent<Collider2D>().enabled = true;
    }

    IEnumerator _actionKemDuongDa()
    {
        changeUI(2);
        yield return new WaitForSeconds(0.5f);
        icon_kem_duong.GetComponent<Animation>().Play();
        kem_duong_da.GetComponent<Collider2D>().enabled = true;
    }

    IEnumerator _actionBanTay()
    {
        // Unlike the other steps, this one does not call changeUI. It reactivates icon_kem_duong
        // and bounces ban_tay to local x -2.83, then enables its Lv8_KeoBanTay script, collider
        // and helpBanTay.
        icon_kem_duong.SetActive(true);
        iTween.MoveTo(ban_tay, iTween.Hash("x", -2.83f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
        yield return new WaitForSeconds(0.5f);
        ban_tay.GetComponent<Lv8_KeoBanTay>().enabled = true;
        ban_tay.GetComponent<Collider2D>().enabled = true;
        helpBanTay.SetActive(true);
    }

    IEnumerator _actionXongHoi()
    {
        changeUI(3);
        yield return new WaitForSeconds(0.5f);
        icon_xong_hoi.GetComponent<Animation>().Play();
        xong_hoi.GetComponent<Collider2D>().enabled = true;
    }

    IEnumerator _actionNanMun()
    {
        GM_Particle.ins.showParticle(0,trans_particle);
        changeUI(4);
        yield return new WaitForSeconds(0.5f);
        icon_cay_nan_mun.GetComponent<Animation>().Play();
        cay_nan_mun.GetComponent<Collider2D>().enabled = true;
    }

    IEnumerator _actionNhip()
    {
        GM_Particle.ins.showParticle(0, trans_particle);
        // Marks the cay_nan_mun icon as used and deactivates cay_nan_mun before the nhip object
        // becomes usable.
        hideIcon(icon_cay_nan_mun);
        cay_nan_mun.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        icon_nhip.GetComponent<Animation>().Play();
        nhip.GetComponent<Collider2D>().enabled = true;
    }

    IEnumerator _actionDuaChuot()
    {
        GM_Particle.ins.showParticle(0, trans_particle);
        hideIcon(icon_nhip);
        yield return new WaitForSeconds(0.5f);
        dua_chuot.GetComponent<Animation>().Play();
        dua_chuot.GetComponent<Collider2D>().enabled = true;
    }
    IEnumerator _changeUI(int i)
    {
        // i must be in 0 to UI_ICON.Length-4. For example, changeUI(4) destroys UI_ICON[4] and
        // activates UI_ICON[7].
        Destroy(UI_ICON[i]);
        UI_ICON[i + 3].SetActive(true);
        // The target is computed from the current world y, so each call raises the UI 0.98 above
        // wherever it is at that moment, stacking the steps upward.
        iTween.MoveTo(UI, iTween.Hash("y",UI.transform.position.y + 0.98f ,"time",0.5f, "easetype",iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
    }

    IEnumerator _showUI()
    {
        iTween.MoveTo(objUI, iTween.Hash("x", 3.18f, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.5f);
        icon_sua_rua_mat.GetComponent<Animation>().Play();
        sua_rua_mat.GetComponent<Collider2D>().enabled = true;
    }
}
