/*
 * On the first entry of an object tagged "lv1_no_toc", it shows no_toc, destroys the entering
 * object, plays particle 2 and notifies Lv1_NhanVat, then calls Lv1_GM_Game.actionCanXaNuoc after
 * 1.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv1_VaChamNoToc : MonoBehaviour {

    public GameObject    no_toc;

    private bool      isDone;


    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv1_no_toc" && !isDone)
        {
            StartCoroutine(_Done(col.gameObject));
        }
    }
    private IEnumerator _Done(GameObject col)
    {
        isDone = true;

        // The disabled collider plus isDone make this a one-time trigger.
        gameObject.GetComponent<Collider2D>().enabled   = false;

        no_toc.SetActive(true);

        Destroy(col.gameObject);

        GM_Particle.ins.showParticle(2, transform);
        Lv1_NhanVat.ins.doneAction();

        yield return new WaitForSeconds(1.5f);
        Lv1_GM_Game.ins.actionCanXaNuoc();
    }
}
