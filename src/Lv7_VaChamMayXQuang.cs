/*
 * Target for objects tagged lv7_xquang. On entry it disables their drag and this collider, sets
 * the stop trigger on nhan_vat and snaps the object onto this position. Over 3 s, bg_anh_phim
 * fades out and each anh_chan_gay image fades in while a looping effect sound plays. Then the
 * sound stops and success plays. The images are deactivated, the object drops to y -5, and
 * Lv7_GM_Game.ins.actionBongCon is called.
 */
using UnityEngine;
using System.Collections;

public class Lv7_VaChamMayXQuang : MonoBehaviour
{
    public Animator nhan_vat;
    public GameObject[] anh_chan_gay;
    public GameObject bg_anh_phim;
    void Start()
    {

    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv7_xquang")
        {
            StartCoroutine(_complete(col.gameObject));
        }
    }

    IEnumerator _complete(GameObject col)
    {
        col.GetComponent<Lv7_KeoMayXQuang>().enabled = false;
        // Disabling the drag and collider first means the sequence starts once, even if the object
        // touches again.
        gameObject.GetComponent<Collider2D>().enabled = false;
        nhan_vat.SetTrigger("stop");
        iTween.MoveTo(col, iTween.Hash("position", transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        iTween.ColorTo(bg_anh_phim, iTween.Hash("a", 0f, "time", 3f));
        for (int i = 0; i < anh_chan_gay.Length; i++)
        {
            iTween.ColorTo(anh_chan_gay[i], iTween.Hash("a", 1f, "time", 3f));
        }
        AudioManager.ins.PlaySingleLoop("effect", 5);
        // The 3 s wait matches the 3 s fades, so the loop sound stops as the images finish
        // appearing.
        yield return new WaitForSeconds(3f);
        AudioManager.ins.StopSingle("effect", 5);
        AudioManager.ins.PlaySingle("done", 0, false);
        GM_Particle.ins.showParticle(0, transform);
        yield return new WaitForSeconds(0.5f);
        nhan_vat.SetTrigger("dung");
        for (int i = 0; i < anh_chan_gay.Length; i++)
        {
            anh_chan_gay[i].SetActive(false);
        }
        iTween.MoveTo(col, iTween.Hash("y", -5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.5f);
        Lv7_GM_Game.ins.actionBongCon();
    }
}
