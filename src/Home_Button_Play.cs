/*
 * Plays a click effect and opens the Map scene.
 */
using UnityEngine;

public class Home_Button_Play : MonoBehaviour {

	void OnMouseDown()
    {
        AudioManager.ins.PlaySingle("effect", 1, false);
        Application.LoadLevel("Map");
    }
}
