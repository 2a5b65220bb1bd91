/*
 * On click, applies hair bow stt and closes the popup named by type.
 */
using UnityEngine;

public class Lv9_Button_NoToc : ButtonOver {

	public string type;
	public int stt;

	public override void Click ()
	{
		Lv9_Popup_Toc.ins.ChonNoToc(stt);
		Lv9_Popup_Toc.ins.hidePopup(type);
	}
}
