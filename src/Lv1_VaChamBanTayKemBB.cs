/*
 * Runs the same wipe sequence as Lv1_VaChamBanTay, for the BB cream in the third scene. The hand
 * visits each point and fades kem_bb[i], with a looping effect and a done sound per point.
 * Lv1_GM_Canh_2 is then asked for the uniform step.
 */
using UnityEngine;
using System.Collections;

public class Lv1_VaChamBanTayKemBB : MonoBehaviour {
    public GameObject ban_tay;
    public Animator anim_ban_tay;
    public GameObject[] kem_bb;
    public Transform[] trans_move_ban_tay;
    private bool isDone;

    void Start()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv10_ban_tay" && !isDone)
        {
            StartCoroutine(_xoaKem(col.gameObject));
        }
    }

    IEnumerator _xoaKem(GameObject col)
    {
        // Disabling this collider before the first yield keeps a second entry from starting
        // another run.
        GetComponent<Collider2D>().enabled = false;
        col.GetComponent<Lv1_KeoSuaTam>().hideHelp();
        col.GetComponent<Lv1_KeoSuaTam>().enabled = false;
        AudioManager.ins.PlaySingleLoop("effect", 1);
        // kem_bb needs at least as many entries as trans_move_ban_tay. Each point costs 2 s, so
        // two points take 4 s before the closing steps.
        for (int i = 0; i < trans_move_ban_tay.Length; i++)
        {
            iTween.MoveTo(ban_tay, iTween.Hash("position", trans_move_ban_tay[i].position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(0.5f);
            anim_ban_tay.enabled = true;
            iTween.ColorTo(kem_bb[i], iTween.Hash("a", 0f, "time", 1.5f));
            yield return new WaitForSeconds(1.5f);
            AudioManager.ins.PlayMusic("done", 0);
            anim_ban_tay.enabled = false;
        }
        yield return new WaitForSeconds(0.3f);
        GM_Particle.ins.showParticle(0, transform);
        AudioManager.ins.StopSingle("effect", 1);
        Lv1_NhanVat.ins.doneAction();
        iTween.MoveTo(ban_tay, iTween.Hash("y", -5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        AudioManager.ins.PlayMusic("ui", 1);
        // The 0.2 s and 0.3 s waits match the 0.5 s slide-out, so the next item appears only after
        // the hand has left.
        yield return new WaitForSeconds(0.2f);
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.3f);
        Lv1_GM_Canh_2.ins.actionDongPhuc();
    }
}
