/*
 * Clicking this object plays a ui sound and closes the character popup early.
 */
using UnityEngine;

public class Popup_NV_Button_Close : MonoBehaviour {
    void OnMouseDown()
    {
        AudioManager.ins.PlayMusic("ui", 0);
        GM_Popup_NhanVat.ins.closePopup();
    }
}
