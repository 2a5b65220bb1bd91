/*
 * Plays the coffee-drinking step when a cup enters this trigger. The cup is locked and moved to
 * trans_move, and its contents fade out while a looping effect plays for 2 s. The cup then returns
 * to trans_origin, and Lv4_NhanVat.DoiThoai is called.
 */
using UnityEngine;
using System.Collections;

public class Lv4_VaChamLyCaFe : MonoBehaviour
{
    public GameObject popup_giao_vien, cafe_trong_coc;
    public Transform trans_move, trans_origin;

    /// <summary>
    /// There is no tag check: any collider that enters starts the sequence, and that object must
    /// carry Lv4_KeoLyCaFe.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        StartCoroutine(_UongCafe(col.gameObject));

    }

    IEnumerator _UongCafe(GameObject col)
    {
        // setup
        GetComponent<Collider2D>().enabled = false;
        // This trigger is disabled before the first yield and the cup's collider just after, so a
        // second entry can't restart the sequence.
        col.GetComponent<Lv4_KeoLyCaFe>().hideHelp();
        col.GetComponent<Lv4_KeoLyCaFe>().enabled = false;
        col.GetComponent<Collider2D>().enabled = false;
        iTween.MoveTo(col.gameObject, iTween.Hash("position", trans_move.position, "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
        yield return new WaitForSeconds(0.5f);

        // doi mau ca fe, phat am thanh 2 giay
        iTween.ColorTo(cafe_trong_coc, iTween.Hash("a", 0f, "time", 3f));
        AudioManager.ins.PlaySingleLoop("effect", 2);
        yield return new WaitForSeconds(2f);
        AudioManager.ins.StopSingle("effect", 2);
        AudioManager.ins.PlaySingle("done", 0, false);
        GM_Particle.ins.showParticle(0, this.transform);
        iTween.MoveTo(col.gameObject, iTween.Hash("position", trans_origin.position, "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.7f);
        Lv4_NhanVat.ins.DoiThoai();
    }

}
