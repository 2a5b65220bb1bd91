/*
 * Quits the application when the exit box's yes button is clicked.
 */
using UnityEngine;

public class Home_Button_Yes : MonoBehaviour {

	void OnMouseDown()
    {
        Application.Quit();
    }
}
