/*
 * Runs one animated step on Click. nap_kem_dr slides to trans_nap_kem_dr and hides, then this
 * object moves to trans_start and sweeps to trans_end while kem fades in. Finally it slides off,
 * and ban_chai_dr is swapped for ban_chai_dr_done.
 */
using UnityEngine;
using System.Collections;

public class Lv1_Button_BoiKemDanhRang : ButtonOver
{
    public GameObject nap_kem_dr;
    public GameObject kem;
    public GameObject ban_chai_dr;
    public GameObject ban_chai_dr_done;
    public GameObject helpItem;
    public GameObject helpBanChaiDr;

    public Transform trans_nap_kem_dr;
    public Transform trans_start;
    public Transform trans_end;
    public override void Click()
    {
        StartCoroutine(_BoiKemDanhRang());
    }

    IEnumerator _BoiKemDanhRang()
    {
        helpItem.SetActive(false);
        AudioManager.ins.PlayMusic("ui", 1);
        iTween.MoveTo(nap_kem_dr, iTween.Hash("position", trans_nap_kem_dr.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.3f);

        nap_kem_dr.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        AudioManager.ins.PlayMusic("ui", 1);
        iTween.MoveTo(gameObject, iTween.Hash("position", trans_start.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);


        // The looped effect 3 and the Animator run only during the 1.5-second sweep.
        AudioManager.ins.PlaySingleLoop("effect", 3);
        iTween.MoveTo(gameObject, iTween.Hash("position", trans_end.position, "time", 1.5f, "easetype", iTween.EaseType.linear));
        iTween.ColorTo(kem, iTween.Hash("a", 1f, "time", 1.5f));
        GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(1.5f);

        AudioManager.ins.StopSingle("effect", 3);
        GetComponent<Animator>().enabled = false;
        GM_Particle.ins.showParticle(0, ban_chai_dr.transform);
        AudioManager.ins.PlayMusic("ui", 1);
        AudioManager.ins.PlaySingle("done", 0, false);
        iTween.MoveTo(gameObject, iTween.Hash("x", 5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        // The wait is 1 second although the slide takes 0.5, so the swap happens after this object
        // reaches x 5.
        yield return new WaitForSeconds(1f);

        AudioManager.ins.PlaySingle("done", 0, false);
        GM_Particle.ins.showParticle(2, ban_chai_dr.transform);
        ban_chai_dr.SetActive(false);
        ban_chai_dr_done.SetActive(true);
        // The done item's collider and helpBanChaiDr turn on last, about 3.8 seconds after Click.
        ban_chai_dr_done.GetComponent<Collider2D>().enabled = true;
        helpBanChaiDr.SetActive(true);
    }
}
