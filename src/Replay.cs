/*
 * Receives clicks, but its click handler does nothing.
 */
using UnityEngine;

public class Replay : MonoBehaviour {

    
    void OnMouseDown()
    {
        
    }
}
