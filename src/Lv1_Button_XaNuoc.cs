/*
 * On click, plays the faucet particle while the tub water tweens to trans_nuoc_trong_be over 5 s,
 * and adds steam after 1 s. It then starts the water's Animator and has Lv1_GM_Game open the next
 * item through actionSuaTam.
 */
using UnityEngine;
using System.Collections;

public class Lv1_Button_XaNuoc : ButtonOver {
    public GameObject helpAction;
    public GameObject particle_boc_hoi;
    public GameObject particle_voi_nuoc;
    public GameObject nuoc_trong_be;
    public Transform trans_nuoc_trong_be;

    public override void Click()
    {
        StartCoroutine(_complete());
    }

    IEnumerator _complete()
    {
        helpAction.SetActive(false);
        particle_voi_nuoc.SetActive(true);
        iTween.MoveTo(nuoc_trong_be, iTween.Hash("position", trans_nuoc_trong_be.position, "time", 5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        particle_boc_hoi.SetActive(true);
        // 1 s plus 4 s equals the 5 s tween, so the faucet particle stops just as the water
        // arrives.
        yield return new WaitForSeconds(4f);
        particle_voi_nuoc.SetActive(false);
        nuoc_trong_be.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(0.3f);
        Lv1_GM_Game.ins.actionSuaTam();
    }
}
