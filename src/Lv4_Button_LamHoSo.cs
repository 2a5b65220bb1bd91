/*
 * A click opens the registration popup and hides this button, so it can start the popup only once.
 */
using UnityEngine;

public class Lv4_Button_LamHoSo : ButtonOver {

	public override void Click(){
		Lv4_Popup_DangKy.ins.ShowPopup ();
		gameObject.SetActive (false);
	}
}
