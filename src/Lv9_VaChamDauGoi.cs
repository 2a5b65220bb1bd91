/*
 * Starts when an "lv9_dau_goi" object enters. Its Lv9_KeoDauGoi drag is disabled, and the object
 * is tilted to 40 degrees and moved through each trans_move point, where the matching dau_goi
 * sprite fades in. It then returns upright to trans_origin, is destroyed, and actionBanTay runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv9_VaChamDauGoi : MonoBehaviour {
    // UI
    public GameObject hieu_ung;
    public GameObject[] dau_goi;

    // Trans
    public Transform trans_origin;
    public Transform[] trans_move;

    private bool isDone;
    private Animator anim;

    void OnTriggerEnter2D(Collider2D col) {
        if (col.gameObject.tag == "lv9_dau_goi" && isDone == false) {
           StartCoroutine(_doDauGoi(col.gameObject));
        }
    }

    IEnumerator _doDauGoi (GameObject col) {
        isDone = true;
        // isDone and the disabled collider keep a second entry from restarting the sequence.
        this.gameObject.GetComponent<Collider2D>().enabled = false;
        col.GetComponent<Lv9_KeoDauGoi>().enabled = false;
        col.GetComponent<Lv9_KeoDauGoi>().hideHelp();
        // The entering object's Animator stays off while it travels and is on only during the 1.2
        // s at each point.
        col.GetComponent<Animator>().enabled = false;

        anim = col.GetComponent<Animator>();

        // dau_goi needs at least trans_move.Length entries. Each point takes 1.7 s, so three
        // points take 5.1 s before the 0.3 s pause and the 0.5 s return.
        for (int i = 0; i < trans_move.Length; i ++) {
            iTween.MoveTo(col, iTween.Hash(
                "position", trans_move[i].position,
                "time", 0.5f,
                "easetype", iTween.EaseType.linear
            ));
            iTween.RotateTo(col.gameObject, iTween.Hash(
                "rotation", new Vector3(0.0f, 0.0f, 40.0f),
                "time", 0.5f,
                "easetype", iTween.EaseType.linear
            ));
            yield return new WaitForSeconds(0.5f);

            anim.enabled = true;

            hieu_ung.SetActive(true);
            iTween.ColorTo(this.dau_goi[i], iTween.Hash(
                "a", 1f,
                "time", 1.2f
            ));
            yield return new WaitForSeconds(1.2f);
            AudioManager.ins.PlaySingle("done", 0, false);
            anim.enabled = false;
            hieu_ung.SetActive(false);
        }



        yield return new WaitForSeconds(0.3f);

        GM_Particle.ins.showParticle(0, this.transform);

        AudioManager.ins.PlayMusic("ui", 1);
        iTween.MoveTo(col, iTween.Hash(
            "position", trans_origin.position,
            "time", 0.5f,
            "easetype", iTween.EaseType.linear
        ));
        iTween.RotateTo(col.gameObject, iTween.Hash(
            "rotation", new Vector3(0.0f, 0.0f, 0.0f),
            "time", 0.5f,
            "easetype", iTween.EaseType.linear
        ));

        yield return new WaitForSeconds(0.5f);

        Destroy(col);
        Lv9_GM_UI.ins.actionBanTay();
    }
}
