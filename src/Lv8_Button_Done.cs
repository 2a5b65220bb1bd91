/*
 * Hides its own GameObject when clicked with the mouse.
 */
using UnityEngine;

public class Lv8_Button_Done : MonoBehaviour
{

    private void OnMouseDown()
    {
        gameObject.SetActive(false);
    }
}
