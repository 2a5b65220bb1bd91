/*
 * Fires once when an object with the set tag enters the trigger. It shows showObj, destroys that
 * object, plays particle p and a sound, then turns on anh_sang 0.4 s later. After another 1.6 s it
 * moves on: lv10_den_trai leads to the right light, and lv10_den_phai leads to the UI.
 */
using System.Collections;
using UnityEngine;

public class Lv10_VaChamDen : MonoBehaviour
{

    /// <summary>
    /// Hides the inherited Component.tag, so the checks compare against this inspector string, not
    /// this object's own tag.
    /// </summary>
    public string tag;
    public GameObject showObj;
    public GameObject anh_sang;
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
        AudioManager.ins.PlaySingle("effect", 1, false);
        yield return new WaitForSeconds(0.4f);
        anh_sang.SetActive(true);
        yield return new WaitForSeconds(1.6f);
        if (tag == "lv10_den_trai")
        {
            Lv10_GM_GhepSanKhau.ins.actionDenPhai();

        }
        else if (tag == "lv10_den_phai")
        {
            Lv10_GM_GhepSanKhau.ins.actionShowUI();
        }

    }
}
