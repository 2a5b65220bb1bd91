/*
 * Runs a timed sequence when this ButtonOver-derived object is clicked: it hides its help item,
 * slides itself down, plays sounds and a particle, and then hands control to Lv10_GM_GhepSanKhau
 * so the next piece is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class Lv10_Button_NenSanKhau : ButtonOver{

    public GameObject helpItem;
    public Transform trans_particle_done;
    

    public override void Click()
    {
        StartCoroutine(_DiChuyenNenSanKhau());
    }
    private IEnumerator _DiChuyenNenSanKhau()
    {
        helpItem.SetActive(false);
        iTween.MoveTo(gameObject, iTween.Hash("y", -1.05f, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.2f);
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.3f);
        AudioManager.ins.PlaySingle("effect", 0, false);
        GM_Particle.ins.showParticle(1, trans_particle_done);

        yield return new WaitForSeconds(1.5f);
        // This runs 2 s after the click (0.2 + 0.3 + 1.5), so the 0.5 s slide has long finished
        // before the next piece appears.
        Lv10_GM_GhepSanKhau.ins.actionRemSanKhau();
    }
}
