/*
 * Trigger target for objects tagged lv7_bangchan. On contact it stops their drag and its own
 * collider, so the sequence runs once. It then moves the object to trans_move and shows
 * particle_done for 3 s. Finally it plays the done sounds and asks Lv7_Popup_BangChan to close.
 */
using UnityEngine;
using System.Collections;

public class Lv7_VaChamBangChan : MonoBehaviour {
    public GameObject particle_done;
    public Transform trans_move;
	// Use this for initialization
	void Start () {
	}
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv7_bangchan")
        {
            StartCoroutine(_BangChan(col.gameObject));
        }
    }
	
    IEnumerator _BangChan(GameObject col)
    {
        col.GetComponent<Lv7_KeoBangChan>().enabled = false;
        // Turning off this collider prevents a second entry from starting another coroutine while
        // the first runs.
        gameObject.GetComponent<Collider2D>().enabled = false;
        iTween.MoveTo(col, iTween.Hash("position", trans_move.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        particle_done.SetActive(true);
        yield return new WaitForSeconds(3f);
        particle_done.SetActive(false);
        AudioManager.ins.PlaySingle("done", 0, false);
        AudioManager.ins.HoanThanhAction();
        Lv7_Popup_BangChan.ins.Complete();
    }
}
