/*
 * Wipe step of the bathing scene: when a collider tagged "lv10_ban_tay" enters, the hand visits
 * each point in trans_move_ban_tay, fading dau_goi[i] and enabling bot[i] at each one. isBongTam
 * chooses which faucet step Lv1_GM_Game starts afterwards.
 */
using UnityEngine;
using System.Collections;

public class Lv1_VaChamBanTay : MonoBehaviour {
    public GameObject ban_tay;
    public Animator anim_ban_tay;
    public GameObject[] dau_goi;
    public ParticleSystem[] bot;
    public Transform[] trans_move_ban_tay;
    public bool isBongTam;
    private bool isDone;

    void Start()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "lv10_ban_tay" && !isDone)
        {
            StartCoroutine(_xoaKem(col.gameObject));
        }
    }

    IEnumerator _xoaKem(GameObject col)
    {
        // Turning this collider off first stops further entries from restarting the sequence.
        GetComponent<Collider2D>().enabled = false;
        col.GetComponent<Lv1_KeoSuaTam>().hideHelp();
        col.GetComponent<Lv1_KeoSuaTam>().enabled = false;
        // dau_goi and bot need at least as many entries as trans_move_ban_tay. Each point takes
        // 0.5 s to reach plus 1.5 s of fading, so three points take 6 s.
        for (int i = 0; i < trans_move_ban_tay.Length; i++)
        {
            iTween.MoveTo(ban_tay, iTween.Hash("position", trans_move_ban_tay[i].position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(0.5f);
            anim_ban_tay.enabled = true;
            iTween.ColorTo(dau_goi[i], iTween.Hash("a", 0f, "time", 1.5f));
            bot[i].gameObject.SetActive(true);
            yield return new WaitForSeconds(1.5f);
            anim_ban_tay.enabled = false;
        }
        yield return new WaitForSeconds(0.3f);
        GM_Particle.ins.showParticle(0, transform);
        Lv1_NhanVat.ins.doneAction();
        AudioManager.ins.PlayMusic("ui", 1);
        iTween.MoveTo(ban_tay, iTween.Hash("y", -5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        if (isBongTam)
        {
            Lv1_GM_Game.ins.actionVoiNuocSuaTam();
        }
        else
        {
            Lv1_GM_Game.ins.actionVoiNuocDauGoi();
        }
    }
}
