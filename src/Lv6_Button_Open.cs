/*
 * On click, hides hideObj and shows showObj with two particles and an effect sound. After 1 s it
 * tells Lv6_Popup_DauDia either to move the disc onto the tray, when isClose is set, or to
 * complete.
 */
using UnityEngine;
using System.Collections;

public class Lv6_Button_Open : ButtonOver {
    public GameObject helpItem, showObj, hideObj;
    public bool isClose;

    public override void Click()
    {
        StartCoroutine(_complete());
    }

    IEnumerator _complete()
    {
        helpItem.SetActive(false);
        hideObj.SetActive(false);
        showObj.SetActive(true);
        GM_Particle.ins.showParticle(1, transform);
        GM_Particle.ins.showParticle(0, showObj.transform);
        AudioManager.ins.PlaySingle("effect", 1, true);
        yield return new WaitForSeconds(1f);
        // isClose is set per button in the inspector, choosing which Lv6_Popup_DauDia step
        // follows.
        if (isClose)
            Lv6_Popup_DauDia.ins.actionKeoDiaVaoKhay();
        else
            Lv6_Popup_DauDia.ins.Complete();

    }
}
