/*
 * Acts as a trigger zone for an object tagged "lv10_dau_goi". It takes over that object and moves
 * it through each trans_move point in turn, fading in the matching dau_goi sprite while the
 * object's Animator and the hieu_ung effect run. Afterwards it returns the object to trans_origin
 * with zero rotation and calls Lv1_GM_Game.actionBanTay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv1_VaChamDauGoi : MonoBehaviour {
    public GameObject            hieu_ung;
    public GameObject[]          dau_goi;
    public Transform             trans_origin;
    public Transform[]           trans_move;
    
    private bool    isDone;
    private Animator anim;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv10_dau_goi" && !isDone)
        {
            StartCoroutine(_doDauGoi(col.gameObject));
        }
    }
    private IEnumerator _doDauGoi(GameObject col)
    {
        // Set before any yield, and the zone's collider is switched off too, so further entries
        // during the sequence start nothing.
        isDone = true;

        gameObject.GetComponent<Collider2D>().enabled   = false;
        col.GetComponent<Lv1_KeoSuaTam>().enabled       = false;
        col.GetComponent<Lv1_KeoSuaTam>().hideHelp();
        // The Animator stays off while the object travels; it runs only during each 1.2 s fade and
        // is switched off again afterwards.
        col.GetComponent<Animator>().enabled            = false;

        anim = col.GetComponent<Animator>();

        // dau_goi needs an entry for every trans_move point; each stop takes 1.7 s (0.5 s move
        // plus 1.2 s fade), so two stops take 3.4 s.
        for (int i = 0; i < trans_move.Length; i++)
        {
            iTween.MoveTo(col, iTween.Hash("position", trans_move[i].position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(col.gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 294.619f), "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(0.5f);
            anim.enabled = true;
            hieu_ung.SetActive(true);
            iTween.ColorTo(dau_goi[i], iTween.Hash("a", 1f, "time", 1.2f));

            yield return new WaitForSeconds(1.2f);
            anim.enabled = false;
            hieu_ung.SetActive(false);
        }
        yield return new WaitForSeconds(0.3f);
        GM_Particle.ins.showParticle(0, transform);

        AudioManager.ins.PlayMusic("ui", 1);
        iTween.MoveTo(col, iTween.Hash("position", trans_origin.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(col.gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 0f), "time", 0.5f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);
        Lv1_GM_Game.ins.actionBanTay();
    }
}
