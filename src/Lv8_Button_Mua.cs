/*
 * A click runs a timed sequence on this skeleton. It hides helpNhanVat and shows
 * particle_lung_linh under the dung4 animation for 2.5 s, then switches to dung5. It then bounces
 * co_giao to local x 2.57, plays a UI sound partway through, returns to dung1 and shows
 * helpCoGiao.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv8_Button_Mua : ButtonOver
{
    private SkeletonAnimation nhan_vat;
    public GameObject particle_lung_linh;
    public GameObject co_giao;
    public GameObject helpCoGiao, helpNhanVat;
    // Use this for initialization
    void Start()
    {
        // nhan_vat is only cached here, so Click must not run before Start.
        nhan_vat = GetComponent<SkeletonAnimation>();
    }

    public override void Click()
    {
        StartCoroutine(_NhanVatMua());
    }

    IEnumerator _NhanVatMua()
    {
        helpNhanVat.SetActive(false);
        particle_lung_linh.SetActive(true);
        nhan_vat.state.SetAnimation(0, "dung4", true);
        yield return new WaitForSeconds(2.5f);
        particle_lung_linh.SetActive(false);
        nhan_vat.state.SetAnimation(0, "dung5", true);
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(co_giao, iTween.Hash("x", 2.57f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
        // The 0.2 s and 0.3 s waits split the 0.5 s tween, so the sound lands during the bounce
        // and dung1 starts as it ends.
        yield return new WaitForSeconds(0.2f);
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.3f);
        nhan_vat.state.SetAnimation(0, "dung1", true);
        helpCoGiao.SetActive(true);
    }
}
