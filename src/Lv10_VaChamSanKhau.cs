/*
 * Works the same one-shot way as the light targets, but for the stage pieces. A match shows
 * showObj, destroys the entering object and plays particle p. Two seconds later, lv10_rem leads to
 * the background step and lv10_background_sk leads to the left light.
 */
using System.Collections;
using UnityEngine;

public class Lv10_VaChamSanKhau : MonoBehaviour
{

    /// <summary>
    /// Hides Component.tag; the match uses this inspector value.
    /// </summary>
    public string tag;
    public GameObject showObj;
    public Transform trans_particle_done;
    public int p;

    bool isDone;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == tag && !isDone)
        {
            StartCoroutine(_Done(col.gameObject));
        }
    }

    IEnumerator _Done(GameObject col)
    {
        isDone = true;
        showObj.SetActive(true);
        Destroy(col);
        GM_Particle.ins.showParticle(p, trans_particle_done);
        AudioManager.ins.PlaySingle("effect", 0, false);

        yield return new WaitForSeconds(2);
        if(tag == "lv10_rem")
        {
            Lv10_GM_GhepSanKhau.ins.actionBackGround();
            
        }
        else if(tag == "lv10_background_sk")
        {
            Lv10_GM_GhepSanKhau.ins.actionDenTrai();
        }
        
    }
}
