/*
 * When clicked, hides helpCoGiao, loops the skeleton's noichuyen animation and plays the attached
 * AudioSource. It waits for the clip's full length, switches to the looping dung animation, then
 * asks Lv8_GM_PhongTapMua to run actionDienThoai.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv8_Button_CoGiao : ButtonOver
{
    public GameObject helpCoGiao;
    public GameObject popup_NV;
    public override void Click()
    {
        StartCoroutine(_Cogiao());
    }

    IEnumerator _Cogiao()
    {
        helpCoGiao.SetActive(false);
        gameObject.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "noichuyen", true);
        GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(GetComponent<AudioSource>().clip.length);
        gameObject.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "dung", true);
        Lv8_GM_PhongTapMua.ins.actionDienThoai();
    }
}
