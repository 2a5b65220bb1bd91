/*
 * On click, applies hair colour stt and closes the popup named by type.
 */
using UnityEngine;

public class Lv9_Button_ChonMauToc : ButtonOver {

    public string type;
    public int stt;

	public override void Click ()
	{
        Lv9_Popup_Toc.ins.ChonMauToc(stt);
        Lv9_Popup_Toc.ins.hidePopup(type);
    }
}
