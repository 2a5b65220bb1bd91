/*
 * The first click starts the warm-up through NhanVatKhoiDong; each later click sends its count to
 * actionNhanVatNhay, so the third click sends 2.
 */
using UnityEngine;

public class Lv6_Button_NhanVat : ButtonOver
{
    public GameObject helpItem;
    int num;
    public override void Click()
    {
        helpItem.SetActive(false);
        switch (num)
        {
            case 0:
                Lv6_GM_Game.ins.NhanVatKhoiDong();
                break;
            default:
                Lv6_GM_Game.ins.actionNhanVatNhay(num);
                break;
        }
        // num grows on every click, so case 0 runs only once.
        num++;
    }
}
