/*
 * DoneDapTrung shows showObj at once, hides long_do, and plays the done sound and particle 0 here.
 * It then moves this object down to world y -5 and, 0.3 s later, starts actionDoSua.
 */
using UnityEngine;
using System.Collections;

public class Lv2_DapTrung : MonoBehaviour
{
    public GameObject showObj;
    public GameObject long_do;

    public void DoneDapTrung()
    {
        StartCoroutine(_DoneDapTrung());
    }

    IEnumerator _DoneDapTrung()
    {
        long_do.SetActive(false);
        iTween.ColorTo(showObj, iTween.Hash("a", 255, "time", 0));
        AudioManager.ins.PlaySingle("done", 0, false);
        GM_Particle.ins.showParticle(0, transform);

        iTween.MoveTo(gameObject, iTween.Hash("y", -5, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.3f);
        Lv2_GM_Action.ins.actionDoSua();
    }
}
