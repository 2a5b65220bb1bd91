/*
 * Each spot counts one piece taken by the tweezers. On a hit it reports stt once, lets the piece
 * fall under physics and destroys it after 0.7 s.
 */
using UnityEngine;
using System.Collections;

public class Lv8_VaChamNhoLongMay : MonoBehaviour {

	public int stt;
	bool isDone;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv8_nhip" && !isDone)
        {
            StartCoroutine(_complete(col.gameObject));
        }
    }

    IEnumerator _complete(GameObject col){
		
		isDone = true;
        AudioManager.ins.PlaySingle("done", 0, false);
        GetComponent<Collider2D>().enabled = false;
		// Setting isKinematic to false lets gravity move the piece during the 0.7 s before it is
		// destroyed.
		GetComponent<Rigidbody2D>().isKinematic = false;
		Lv8_NhoLongMay.ins.checkDone(stt);
		yield return new WaitForSeconds(0.7f);
        Destroy(gameObject);
    }
}
