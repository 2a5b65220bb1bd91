/*
 * Runs on a trigger hit from an object tagged lv7_nhip whose Lv7_Col_Nhip reports isGapGo. It
 * disables its own collider, plays a particle and a sound, and reports stt to that component. It
 * then destroys manh_go and itself.
 */
using UnityEngine;

public class Lv7_VaChamNhip : MonoBehaviour
{
    public GameObject manh_go;
    public int stt;

    // Use this for initialization
    void Start()
    {

    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv7_nhip" && col.gameObject.GetComponent<Lv7_Col_Nhip>().isGapGo == true)
        {
            // The collider is switched off first because Destroy only takes effect at the end of
            // the frame. Without this, a second overlap in the same frame could report stt again.
            GetComponent<Collider2D>().enabled = false;
            GM_Particle.ins.showParticle(1, transform);
            AudioManager.ins.PlaySingle("effect", 4, false);
            col.gameObject.GetComponent<Lv7_Col_Nhip>().checkDoneGap(stt);
            Destroy(manh_go);
            Destroy(gameObject);
        }

    }
}
