/*
 * On click, stops the button's animation, resets its scale to 1 and opens the popup named by type.
 */
using UnityEngine;

public class Lv9_Button_Popup : ButtonOver {

    public string type;

	public override void Click ()
	{
        GetComponent<Animation>().Stop();
        transform.localScale = new Vector3(1f, 1f, 1f);
        Lv9_Popup_Toc.ins.showPopup(type);
	}

}
