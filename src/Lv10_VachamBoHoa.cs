/*
 * Triggered once by an lv10_bo_hoa object: it disables its collider, destroys that object, plays
 * particle 5 and the done sound, then calls DoneBoHoa.
 */
using UnityEngine;

public class Lv10_VachamBoHoa : MonoBehaviour
{
    bool isDone;
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv10_bo_hoa" && !isDone)
        {
            isDone = true;
            gameObject.GetComponent<Collider2D>().enabled = false;
            Destroy(col.gameObject);
            GM_Particle.ins.showParticle(5, transform);
            AudioManager.ins.PlaySingle("done", 0, false);
            Lv10_GM_MuaBale.ins.DoneBoHoa();
        }
    }

}
