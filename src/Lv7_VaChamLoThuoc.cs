/*
 * Target for the Lv7_KeoLoThuoc item, whose child collider carries the lv7_lo_thuoc tag. On
 * contact, both colliders and the parent's drag are disabled and the parent moves to trans_move.
 * Lv7_LoThuoc then starts its action while dau_tren_chan fades in over 3 s. Next, EndAction
 * records stt and the success sound plays. A second later dau_tren_chan fades out while vet_nut
 * fades to half alpha.
 */
using UnityEngine;
using System.Collections;

public class Lv7_VaChamLoThuoc : MonoBehaviour
{
    /// <summary>
    /// Step index passed to Lv7_LoThuoc.EndAction; it must be 0 to 2 for that class's three-entry
    /// array.
    /// </summary>
    public int stt;
    public GameObject dau_tren_chan;
    public GameObject vet_nut;
    public Transform trans_move;
    private bool isDone;
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv7_lo_thuoc" && !isDone)
        {
            StartCoroutine(_moveLoThuoc(col.gameObject));
        }
    }

    IEnumerator _moveLoThuoc(GameObject col)
    {
        gameObject.GetComponent<Collider2D>().enabled = false;
        col.gameObject.GetComponent<Collider2D>().enabled = false;
        // The drag lives on the parent of the colliding object, so both the disable and the move
        // target the parent.
        col.transform.parent.gameObject.GetComponent<Lv7_KeoLoThuoc>().enabled = false;
        iTween.MoveTo(col.transform.parent.gameObject, iTween.Hash("position", trans_move.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.5f);
        Lv7_LoThuoc.ins.StartAction();
        iTween.ColorTo(dau_tren_chan, iTween.Hash("a", 1f, "time", 3f));
        yield return new WaitForSeconds(3f);
        // EndAction takes over the bottle's return, so the fades below run alongside it.
        Lv7_LoThuoc.ins.EndAction(stt);
        GM_Particle.ins.showParticle(0, transform);
        AudioManager.ins.PlaySingle("done", 0, false);
        yield return new WaitForSeconds(1f);
        iTween.ColorTo(dau_tren_chan, iTween.Hash("a", 0, "time", 3f));
        iTween.ColorTo(vet_nut, iTween.Hash("a", 0.5f, "time", 3f));
    }
}
