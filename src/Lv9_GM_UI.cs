/*
 * Runs the tool tray. After StartGame slides objUI in, each step removes or dims a finished icon,
 * raises the UI tray, then plays the next icon's animation and enables the Collider2D that makes
 * that tool draggable. Other level scripts start each step through the public action methods, and
 * the coroutines only sequence timing and never check step order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Lv9_GM_UI : MonoBehaviour {
    // Prefab
    public GameObject objUI;
    public GameObject UI;
    public GameObject[] UI_ICON;

    // UI
    public GameObject keo;
    public GameObject chai_toc;
    public GameObject dau_goi;
    public GameObject voi_nuoc;
    public GameObject may_say;
    public GameObject ban_tay;
    public GameObject icon_keo;
    public GameObject icon_chaitoc;
    public GameObject icon_dau_goi;
    public GameObject icon_voi_nuoc;
    public GameObject icon_may_say;
    public GameObject icon_luoc;
    public GameObject icon_thuoc_nhuom;
    public GameObject icon_hop_no_toc;
    public GameObject helpBanTay;


    // Particle
    public Transform trans_particle;

    /// <summary>
    /// Set in Start; the other level scripts reach this component only through ins.
    /// </summary>
    public static Lv9_GM_UI ins;

    void Start() {
        ins = this;
    }

    public void StartGame() {
        StartCoroutine(_showUI());
    }

    public void changeUI (int stt) {
        StartCoroutine(_changeUI(stt));
    }

    /// <summary>
    /// Leaves a used icon visible but dimmed: its alpha tweens to 0.6 over 0.1 s, and the scale
    /// reset undoes whatever size the stopped clip left behind.
    /// </summary>
    public void hideIcon(GameObject icon) {
        icon.SetActive(true);
        icon.GetComponent<Animation>().Stop();
        iTween.ColorTo(icon, iTween.Hash(
            "a", 0.6f,
            "time", 0.1f
        ));
        icon.transform.localScale = new Vector3(1,1,1);
    }


    // Event
    // Chải tóc
    public void actionChaiToc () {
        StartCoroutine(_actionChaiToc());
    }
    // Gội dầu
    public void actionDauGoi () {
        StartCoroutine(_actionDauGoi());
    }
    // Vòi nước
    public void actionVoiNuoc () {
        StartCoroutine(_actionVoiNuoc());
    }
    // Máy sấy
    public void actionMaySay () {
        StartCoroutine(_actionMaySay());
    }
    // Bàn tay
    public void actionBanTay () {
        StartCoroutine(_actionBanTay());
    }
    // Lược
    public void actionLuoc () {
        StartCoroutine(_actionLuoc());
    }
    // Thuốc nhuộm
    public void actionThuocNhuom () {
        hideIcon(icon_luoc);
        this.icon_thuoc_nhuom.GetComponent<Animation>().Play();
        this.icon_thuoc_nhuom.GetComponent<Collider2D>().enabled = true;
    }
    // Hộp đựng nơ
    public void actionHopDungNo () {
        hideIcon(icon_thuoc_nhuom);
        this.icon_hop_no_toc.GetComponent<Animation>().Play();
        this.icon_hop_no_toc.GetComponent<Collider2D>().enabled = true;
    }

    IEnumerator _actionChaiToc () {
        changeUI(0);

        yield return new WaitForSeconds(0.5f);

        this.icon_chaitoc.GetComponent<Animation>().Play();
        this.chai_toc.GetComponent<Collider2D>().enabled = true;
    }

    IEnumerator _actionVoiNuoc () {
        changeUI(2);
        yield return new WaitForSeconds(0.5f);

        this.icon_voi_nuoc.GetComponent<Animation>().Play();
        this.voi_nuoc.GetComponent<Collider2D>().enabled = true;
    }

    IEnumerator _actionDauGoi () {
        changeUI(1);
        yield return new WaitForSeconds(0.5f);

        this.icon_dau_goi.GetComponent<Animation>().Play();
        this.dau_goi.GetComponent<Collider2D>().enabled = true;

    }

     /// <summary>
     /// Waits 3 s, not the 0.5 s the other steps use, before may_say becomes draggable.
     /// </summary>
     IEnumerator _actionMaySay () {
        changeUI(3);
        yield return new WaitForSeconds(3);

        this.icon_may_say.GetComponent<Animation>().Play();
        this.may_say.GetComponent<Collider2D>().enabled = true;
    }

    /// <summary>
    /// Does not call changeUI. It dims icon_dau_goi and slides ban_tay to local x -2.83, and
    /// enables its Lv9_KeoBanTay drag and collider only after the 0.5 s move.
    /// </summary>
    IEnumerator _actionBanTay () {
        hideIcon(icon_dau_goi);

        iTween.MoveTo(ban_tay, iTween.Hash(
            "x", -2.83f,
            "time", 0.5f,
            "easetype", iTween.EaseType.easeInOutBounce,
            "islocal", true
        ));
        yield return new WaitForSeconds(0.2f);
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.3f);

        this.ban_tay.GetComponent<Lv9_KeoBanTay>().enabled = true;
        this.ban_tay.GetComponent<Collider2D>().enabled = true;
        this.helpBanTay.SetActive(true);
    }

    IEnumerator _actionLuoc () {
        changeUI(4);
        yield return new WaitForSeconds(0.5f);

        this.icon_luoc.GetComponent<Animation>().Play();
        this.icon_luoc.GetComponent<Collider2D>().enabled = true;
    }

    /// <summary>
    /// Slot stt holds the finished step's icon and slot stt + 3 the icon it reveals, so changeUI(4)
    /// destroys slot 4, shows slot 7 and needs eight slots. The null test skips a slot that is
    /// already destroyed. Each call raises the tray 0.98 world units from its position at call
    /// time, so calls 0 to 4 lift it about 4.9 units.
    /// </summary>
    IEnumerator _changeUI (int stt) {
        Destroy(UI_ICON[stt]);
        if (UI_ICON[stt + 3] != null) {
            UI_ICON[stt + 3].SetActive(true);
        }

        iTween.MoveTo(UI, iTween.Hash(
            "y", this.UI.transform.position.y + 0.98f,
            "time", 0.5f,
            "easetype", iTween.EaseType.linear
        ));
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.5f);
    }

    /// <summary>
    /// keo becomes draggable only after the 0.5 s slide to local x 3.09 has finished.
    /// </summary>
    IEnumerator _showUI () {
        iTween.MoveTo(objUI, iTween.Hash(
            "x", 3.09f,
            "time", 0.5f,
            "easetype", iTween.EaseType.easeInOutBounce,
            "islocal", true
        ));
        yield return new WaitForSeconds(0.2f);
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.3f);

        icon_keo.GetComponent<Animation>().Play();
        this.keo.GetComponent<Collider2D>().enabled = true;
    }


}
