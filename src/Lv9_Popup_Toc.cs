/*
 * Runs three choice popups: popup_kieutoc, popup_chonmau and popup_notoc. ChonKieuToc, ChonMauToc
 * and ChonNoToc switch which objects are active, and showPopup and hidePopup choose the popup from
 * a type string. Closing a popup calls Lv9_NhanVat.doneAction and shows particles, and after 2 s
 * starts the next step: actionThuocNhuom after "kieu_toc", actionHopDungNo after "mau_toc", and
 * level completion otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Lv9_Popup_Toc : MonoBehaviour {
    // UI
    public GameObject bg_popup;
	public GameObject popup_kieutoc;
    public GameObject popup_chonmau;
    public GameObject popup_notoc;

    // Kiểu tóc
    public GameObject[] kieu_toc;

    // Màu tóc
    public GameObject[] toc_vang_1, toc_vang_cam, toc_do, toc_tim, toc_vang_nghe;
    public GameObject[] toc_xanh, toc_xanh_la_cay, toc_xanh_da_troi;

    public GameObject[] no_toc;

    // Particle
    public Transform[] trans_particle;

    // Static
    public static Lv9_Popup_Toc ins;
    /// <summary>
    /// Index from the last ChonKieuToc call; it stays 0 until one is made, and ChonMauToc uses it
    /// to pick an entry.
    /// </summary>
    private int stt_kieu_toc;
    private GameObject[] cur_mau_toc;

    void Start() {
        ins = this;
	}

    // Chọn kiểu tóc
    public void ChonKieuToc(int stt) {
        stt_kieu_toc = stt;

        for (int i=0; i < kieu_toc.Length; i++) {
            kieu_toc[i].SetActive(false);
        }

        kieu_toc[stt].SetActive(true);
    }

    // Chọn màu tóc
    public void ChonMauToc(int stt) {
        // Each of the eight arrays holds one object per kieu_toc entry: stt picks the array and
        // stt_kieu_toc picks the entry, so ChonKieuToc(2) followed by ChonMauToc(3) shows
        // toc_tim[2]. An stt outside 0 to 7 keeps the previous array, and before any valid choice
        // cur_mau_toc is null and the loop throws.
        switch (stt) {
            case 0:
                cur_mau_toc = toc_vang_1;
                break;
            case 1:
                cur_mau_toc = toc_vang_cam;
                break;
            case 2:
                cur_mau_toc = toc_do;
                break;
            case 3:
                cur_mau_toc = toc_tim;
                break;
            case 4:
                cur_mau_toc = toc_vang_nghe;
                break;
            case 5:
                cur_mau_toc = toc_xanh;
                break;

            case 6:
                cur_mau_toc = toc_xanh_la_cay;
                break;

            case 7:
                cur_mau_toc = toc_xanh_da_troi;
                break;
        }

        for (int i=0; i<cur_mau_toc.Length; i++) {
            cur_mau_toc[i].SetActive(false);
        }

        cur_mau_toc[stt_kieu_toc].SetActive(true);
    }

    // Chọn nơ tóc
    public void ChonNoToc(int stt) {

        // Every entry is switched off first, so exactly one no_toc object is left active, and an
        // stt outside the array throws after all have been hidden.
        for (int i=0; i<no_toc.Length; i++) {
            no_toc[i].SetActive(false);
        }

        no_toc[stt].SetActive(true);
    }

    // Event show popup
    public void showPopup (string type) {
        // Any type other than "kieu_toc" or "mau_toc" opens popup_notoc.
        if (type == "kieu_toc") {
            StartCoroutine(_showPopup(popup_kieutoc));
        } else if (type == "mau_toc") {
            StartCoroutine(_showPopup(popup_chonmau));
        } else {
            StartCoroutine(_showPopup(popup_notoc));
        }
    }

    // Event hide popup
    public void hidePopup (string type) {
        if (type == "kieu_toc") {
            StartCoroutine(_hidePopup(popup_kieutoc, type));
        } else if (type == "mau_toc") {
            StartCoroutine(_hidePopup(popup_chonmau, type));
        } else {
            StartCoroutine(_hidePopup(popup_notoc, type));
        }
    }

    // Show popup
    IEnumerator _showPopup (GameObject popup) {
        // The popup grows to scale 1 over 0.5 s. Closing leaves it active at scale 0, so reopening
        // grows it from nothing.
        bg_popup.SetActive(true);
        popup.SetActive(true);
        AudioManager.ins.PlayMusic("ui", 4);
        iTween.ScaleTo(popup, iTween.Hash(
            "scale", new Vector3(1.0f,1.0f,1.0f),
            "time", 0.5f,
            "easetype", iTween.EaseType.linear
        ));
        yield return new WaitForSeconds(0.5f);
    }

    // Hide popup
    IEnumerator _hidePopup (GameObject popup, string type) {

        AudioManager.ins.PlayMusic("ui", 5);
        iTween.ScaleTo(popup, iTween.Hash(
            "scale", new Vector3(0,0,0),
            "time", 0.3f,
            "easetype", iTween.EaseType.linear
        ));
        yield return new WaitForSeconds(0.3f);
        bg_popup.SetActive(false);
        Lv9_NhanVat.ins.doneAction();

        // This test looks for "no_toc", while the popup choice above falls to popup_notoc for any
        // other string. So hidePopup("x") shrinks popup_notoc, plays the trans_particle effects
        // and then completes the level.
        if (type == "no_toc") {
            GM_Particle.ins.showParticle(2, no_toc[0].transform);
        } else {
            GM_Particle.ins.showParticle(1, trans_particle[0]);
            GM_Particle.ins.showParticle(2, trans_particle[1]);
        }


        yield return new WaitForSeconds(2f);

        if (type == "kieu_toc") {
            Lv9_GM_UI.ins.actionThuocNhuom();
        } else if (type == "mau_toc") {
            Lv9_GM_UI.ins.actionHopDungNo();
        } else {
            GM_Complete_Level.ins.Complete();
        }
    }



}
