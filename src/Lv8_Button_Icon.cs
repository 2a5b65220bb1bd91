/*
 * A mouse click asks Lv8_UI_Game to open the panel at index stt.
 */
using UnityEngine;

public class Lv8_Button_Icon : MonoBehaviour
{
    public int stt;
    private void OnMouseDown()
    {
        Lv8_UI_Game.ins.showUI(stt);
    }
}
