/*
 * On click, finishes the clock popup: stops the looping effect started with the popup, slides the
 * clock down, hides the popup and has Lv1_GM_Canh_0 start the character's speech.
 */
using UnityEngine;
using System.Collections;

public class Lv1_Button_DongHo : ButtonOver {
    public GameObject bg_popup;

    public override void Click()
    {
        StartCoroutine(_Done());
    }

    IEnumerator _Done()
    {
        AudioManager.ins.StopSingle("effect", 4);
        AudioManager.ins.PlaySingle("done", 0);
        iTween.MoveTo(gameObject, iTween.Hash("y", -5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.2f);
        AudioManager.ins.PlayMusic("ui", 1);
        // The two waits add up to the 0.5 s tween, so the popup is hidden only after the clock has
        // moved away.
        yield return new WaitForSeconds(0.3f);
        bg_popup.SetActive(false);
        Lv1_GM_Canh_0.ins.actionNhanVatNoi();
    }
}
