/*
 * One piece for an "lv9_keo" object. A looped effect plays while it is inside, and enough stay
 * time reports stt to Lv9_CatToc.checkDone, makes the Rigidbody2D dynamic and destroys this object
 * 0.7 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv9_VaChamCatToc : MonoBehaviour {
    public int stt;
    private bool isDone;

    private float time;

    void OnTriggerEnter2D(Collider2D col) {
        if (col.gameObject.tag == "lv9_keo" && isDone == false) {
            AudioManager.ins.PlaySingleLoop("effect", 1);
        }
    }

    void OnTriggerStay2D(Collider2D col) {
        if (col.gameObject.tag == "lv9_keo" && isDone == false) {
            // time rises by 0.2 per stay callback, not by elapsed seconds, and is never reset on
            // exit. About 11 callbacks in total, in one pass or several, finish the piece.
            if (time > 2f) {
                StartCoroutine(_complete(col.gameObject));
            } else {
                time += 0.2f;
            }
        }
    }

    void OnTriggerExit2D(Collider2D col) {
        if (col.gameObject.tag == "lv9_keo") {
            AudioManager.ins.StopSingle("effect", 1);
        }
    }

    IEnumerator _complete (GameObject col) {
        isDone = true;
        this.gameObject.GetComponent<Collider2D>().enabled = false;
        this.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
        Lv9_CatToc.ins.checkDone(stt);
        yield return new WaitForSeconds(0.7f);
        Destroy(this.gameObject);
    }
}
