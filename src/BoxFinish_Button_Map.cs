/*
 * Loads the Map scene when this object's collider is clicked.
 */
using UnityEngine;

public class BoxFinish_Button_Map : MonoBehaviour {
    void OnMouseDown()
    {
        Application.LoadLevel("Map");
    }
}
