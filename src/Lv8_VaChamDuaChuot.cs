/*
 * Each spot waits for the cucumber tag. On a hit it removes the dragged cucumber, turns on the
 * cucumber placed at this spot and reports its stt to Lv8_DuaChuot 0.5 s later.
 */
using UnityEngine;
using System.Collections;

public class Lv8_VaChamDuaChuot : MonoBehaviour {

	public GameObject dua_chuot;
	public int stt;

	void OnTriggerEnter2D(Collider2D col){
        if (col.gameObject.tag == "lv8_dua_chuot")
        {
            StartCoroutine(_Done(col.gameObject));
        }
    }

	IEnumerator _Done(GameObject col){
		
		// Turning off the collider keeps a second hit on this spot from running twice.
		GetComponent<Collider2D>().enabled = false;
		// Destroy takes effect at the end of the frame, so the SetActive call on col below still
		// works.
		Destroy(col);
		Lv8_DuaChuot.ins.hideHelp();
		col.SetActive(false);
		dua_chuot.SetActive(true);
        AudioManager.ins.PlaySingle("done", 0, false);

        GM_Particle.ins.showParticle(1, transform);
        yield return new WaitForSeconds(0.5f);
        Lv8_DuaChuot.ins.checkDone(stt);
    }
}
