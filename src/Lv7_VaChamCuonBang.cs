/*
 * When an object tagged lv7_cuon_bang enters, plays the done sound, destroys that object and this
 * one, hides the hint and opens popup_bangchan.
 */
using UnityEngine;

public class Lv7_VaChamCuonBang : MonoBehaviour
{
    public GameObject popup_bangchan, helpItem;
    void Start()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv7_cuon_bang")
        {
            AudioManager.ins.PlaySingle("done", 0, false);
            Destroy(col.gameObject);
            helpItem.SetActive(false);
            popup_bangchan.SetActive(true);
            // Destroy takes effect at the end of the frame, so the lines above have already run.
            Destroy(gameObject);
        }
    }
}
