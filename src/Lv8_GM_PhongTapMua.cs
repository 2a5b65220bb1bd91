/*
 * Holds the scene's static ins and two sequences. actionDienThoai slides co_giao out to local x 7
 * and bounces dien_thoai in to local x 2.9 with a UI sound. It then activates vc_dien_thoai, plays
 * the animation and enables the Lv8_KeoDienThoai script and helpDienThoai. actionChuyenCanh fades
 * bg_chuyen_canh to full alpha over 1.5 s, then hides it, activates Rua_Mat and destroys this
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv8_GM_PhongTapMua : MonoBehaviour
{
    public  GameObject bg_chuyen_canh;
    public GameObject Rua_Mat;
    public  GameObject co_giao;
    public GameObject dien_thoai;
    public GameObject vc_dien_thoai;
    public static Lv8_GM_PhongTapMua ins;
    public GameObject helpDienThoai;
	// Use this for initialization
	void Start () {
        ins = this;

    }

    public void actionDienThoai() {
        StartCoroutine(_actionDienThoai());
    }

    public void actionChuyenCanh()
    {
        StartCoroutine(_ChuyenCanh());
    }

    IEnumerator _actionDienThoai()
    {
        iTween.MoveTo(co_giao, iTween.Hash("x", 7f, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(dien_thoai, iTween.Hash("x", 2.9f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
        // The 0.2 s and 0.3 s waits split the 0.5 s bounce, so the sound plays mid-move and the
        // drag is only enabled after dien_thoai has arrived.
        yield return new WaitForSeconds(0.2f);
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.3f);
        vc_dien_thoai.SetActive(true);
        dien_thoai.GetComponent<Animation>().Play();
        dien_thoai.GetComponent<Lv8_KeoDienThoai>().enabled = true;
        helpDienThoai.SetActive(true);
    }

    IEnumerator _ChuyenCanh()
    {
        AudioManager.ins.PlayMusic("ui", 5);
        iTween.ColorTo(bg_chuyen_canh, iTween.Hash("a", 1f, "time", 1.5f));
        yield return new WaitForSeconds(1.5f);
        AudioManager.ins.PlayMusic("ui", 4);
        bg_chuyen_canh.SetActive(false);
        Rua_Mat.SetActive(true);
        // After this, ins refers to a destroyed object, so neither action may be called again.
        Destroy(gameObject);
    }
}
