/*
 * Each spot shows its cream layer when the cream tube touches it, reports stt to Lv8_DuongDa and
 * then destroys itself, so it can only fire once.
 */
using UnityEngine;

public class Lv8_VaChamDuongDa : MonoBehaviour {

    public int stt;
    public GameObject sua_duong_da;

    void OnTriggerEnter2D(Collider2D col){
        if (col.gameObject.tag == "lv8_duong_da")
        {
            sua_duong_da.SetActive(true);
            AudioManager.ins.PlaySingle("done", 0, false);
            GM_Particle.ins.showParticle(1, transform);
            Lv8_DuongDa.ins._Done(stt);
            Destroy(gameObject);
        }
    }

}
