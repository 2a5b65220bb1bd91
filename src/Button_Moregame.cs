/*
 * Opens the store search link held in url when clicked.
 */
using UnityEngine;

public class Button_Moregame : MonoBehaviour {
    private string url = "market://search?q=pub:veltenor+Studio";
    void OnMouseDown()
    {
        Application.OpenURL(url);
    }
}
