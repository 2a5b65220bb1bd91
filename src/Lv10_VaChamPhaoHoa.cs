/*
 * Triggered once by an lv10_phao_hoa object: it disables its own collider, destroys that object,
 * shows particle 5 here and calls DonePhaoGiay.
 */
using UnityEngine;

public class Lv10_VaChamPhaoHoa : MonoBehaviour
{

    bool isDone;
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv10_phao_hoa" && !isDone)
        {
            isDone = true;
            gameObject.GetComponent<Collider2D>().enabled = false;
            Destroy(col.gameObject);
            GM_Particle.ins.showParticle(5, transform);
            Lv10_GM_MuaBale.ins.DonePhaoGiay();
        }
    }

}
