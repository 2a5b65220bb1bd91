/*
 * A click hides the hint, starts Lv2_GM_TuLanh's action, and swaps this object for cua_mo.
 */
using UnityEngine;

public class Lv2_Button_CuaDong : ButtonOver
{
    public GameObject helpItem;
    public GameObject cua_mo;
    public override void Click()
    {
        helpItem.SetActive(false);
        Lv2_GM_TuLanh.ins.StartAction();
        cua_mo.SetActive(true);
        gameObject.SetActive(false);

    }

}
