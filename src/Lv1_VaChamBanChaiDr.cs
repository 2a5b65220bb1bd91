/*
 * Trigger zone for the brushing and cup tasks of the first scene. While a collider tagged for the
 * toothbrush is inside, the brushing particle shows and contact time accumulates. Past the limit,
 * _DoneBanChai finishes brushing and asks Lv1_GM_Canh_0 for the cup. A cup entering runs
 * _DoneCocNuoc, which plays the filled-cup animation and then starts the scene transition. isDone
 * blocks both paths while the brushing finish runs.
 */
using UnityEngine;
using System.Collections;

public class Lv1_VaChamBanChaiDr : MonoBehaviour {
    public GameObject coc_nuoc_done;
    public GameObject particle_ban_chai;
    public GameObject helpKeoCocNuoc;
    public Transform trans_coc_move;
    private bool isDone;
    private float time;

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "lv1_ban_chai" && !isDone)
        {
            particle_ban_chai.SetActive(true);
        }
        else
            if(col.gameObject.tag == "lv1_coc_nuoc" && !isDone)
        {
            StartCoroutine(_DoneCocNuoc(col.gameObject));
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv1_ban_chai" && !isDone)
        {
            // Adds a fixed 0.02 per stay callback; at Unity's default 0.02 s physics step, passing
            // 3 takes about 150 steps, roughly 3 s of contact.
            time += 0.02f;
            if(time > 3f)
            {
                StartCoroutine(_DoneBanChai(col.gameObject));
            }
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv1_ban_chai")
        {
            particle_ban_chai.SetActive(false);
        }
    }

    IEnumerator _DoneBanChai(GameObject col)
    {
        // isDone is set before the first yield, so later stay callbacks in the same contact cannot
        // start this again. It is cleared only after the cup step has been requested.
        isDone = true;
        particle_ban_chai.SetActive(false);
        col.gameObject.GetComponent<Lv1_KeoVoiNuoc>().hideHelp();
        col.gameObject.GetComponent<Lv1_KeoVoiNuoc>().enabled = false;
        GM_Particle.ins.showParticle(0, transform);
        Lv1_NhanVat.ins.doneAction();
        AudioManager.ins.PlayMusic("ui", 1);
        iTween.MoveTo(col.gameObject, iTween.Hash("x", 6f, "time", 1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1.5f);
        Lv1_GM_Canh_0.ins.actionCocNuoc();
        isDone = false;
    }

    IEnumerator _DoneCocNuoc(GameObject col)
    {
        helpKeoCocNuoc.SetActive(false);
        col.GetComponent<Lv1_KeoSuaTam>().enabled = false;
        iTween.MoveTo(col, iTween.Hash("position", trans_coc_move.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        AudioManager.ins.PlaySingleLoop("effect", 2);
        // The held cup is destroyed and replaced by coc_nuoc_done, whose Animator runs for 2 s
        // alongside the looping sound.
        Destroy(col);
        coc_nuoc_done.SetActive(true);
        yield return new WaitForSeconds(2f);
        coc_nuoc_done.GetComponent<Animator>().enabled = false;
        AudioManager.ins.StopSingle("effect", 2);
        Lv1_NhanVat.ins.doneAction();
        AudioManager.ins.PlayMusic("ui", 1);
        iTween.MoveTo(coc_nuoc_done, iTween.Hash("y", -5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        GM_Particle.ins.showParticle(0, transform);
        yield return new WaitForSeconds(1.5f);
        Lv1_GM_Canh_0.ins.actionChuyenCanh();
    }
}
