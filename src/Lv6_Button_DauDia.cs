/*
 * The first click opens the popup; each later click passes the click count (1, 2, ...) to
 * Lv6_GM_Game.actionNhanVatNhay.
 */
using UnityEngine;

public class Lv6_Button_DauDia : ButtonOver {
    public GameObject helpItem, popup;
    int num;

    public override void Click()
    {
        helpItem.SetActive(false);
        if (num == 0)
            popup.SetActive(true);
        else
            Lv6_GM_Game.ins.actionNhanVatNhay(num);
        num++;
    }
}
