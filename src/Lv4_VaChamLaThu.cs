/*
 * When an object tagged lv4_la_thu enters this trigger, the letter's help is hidden, its drag
 * script is disabled, and sound and particle play. The letter is then destroyed, and 1.5 s later
 * Lv4_NhanVat.CoGiao continues the level.
 */
using UnityEngine;
using System.Collections;

public class Lv4_VaChamLaThu : MonoBehaviour
{
    public GameObject popup_giao_vien;

    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // Objects with any other tag are ignored.
        if (col.gameObject.tag == "lv4_la_thu")
        {
            StartCoroutine(_Complete(col.gameObject));
        }
    }

    IEnumerator _Complete(GameObject col)
    {
        // phat am thanh hoan thanh
        // hien particle
        col.gameObject.GetComponent<Lv4_KeoLaThu>().hideHelp();
        col.gameObject.GetComponent<Lv4_KeoLaThu>().enabled = false;
        AudioManager.ins.PlaySingle("done", 0, false);
        GM_Particle.ins.showParticle(1, this.transform);
        Destroy(col.gameObject);
        // The coroutine runs on this object, so destroying the letter doesn't cut this wait short.
        yield return new WaitForSeconds(1.5f);
        Lv4_NhanVat.ins.CoGiao();
    }
}
