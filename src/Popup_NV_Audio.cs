/*
 * Component with empty Start and Update, so attaching it changes nothing.
 */
using UnityEngine;

public class Popup_NV_Audio : MonoBehaviour {
    void Start()
    {
    }
    void Update()
    {
    }
}
