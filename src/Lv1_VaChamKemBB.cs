/*
 * Acts as a trigger zone for an object tagged "lv1_kem_bb". It stops that object's drag script,
 * tweens the nap_sua_tam lid to trans_nap and hides it, then moves the object through each
 * trans_move point while fading in the matching sua_tam sprite. It ends by sliding the object to x
 * = 5 and calling Lv1_GM_Canh_2.actionBanTay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv1_VaChamKemBB : MonoBehaviour {
    public GameObject nap_sua_tam;
    public GameObject hieu_ung;
    public GameObject[] sua_tam;
    public Transform trans_nap;
    public Transform trans_nap_origin;
    public Transform[] trans_move;


    private bool isDone;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv1_kem_bb" && !isDone)
        {
            StartCoroutine(_doSuaTam(col.gameObject));
        }
    }
    private IEnumerator _doSuaTam(GameObject col)
    {
        // Set before the first yield so that repeated entries while the sequence runs are ignored.
        isDone = true;

        gameObject.GetComponent<Collider2D>().enabled = false;
        col.GetComponent<Lv1_KeoSuaTam>().enabled = false;
        col.GetComponent<Lv1_KeoSuaTam>().hideHelp();

        iTween.MoveTo(nap_sua_tam, iTween.Hash("position", trans_nap.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.3f);
        // The lid is hidden only after its 0.3 s tween has finished.
        nap_sua_tam.SetActive(false);

        yield return new WaitForSeconds(0.2f);

        // sua_tam needs an entry for every trans_move point; each point costs 1.7 s (a 0.5 s move
        // plus a 1.2 s fade).
        for (int i = 0; i < trans_move.Length; i++)
        {
            iTween.MoveTo(col, iTween.Hash("position", trans_move[i].position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(0.5f);
            hieu_ung.SetActive(true);
            iTween.ColorTo(sua_tam[i], iTween.Hash("a", 1f, "time", 1.2f));
            yield return new WaitForSeconds(1.2f);
            hieu_ung.SetActive(false);
        }

        yield return new WaitForSeconds(0.3f);
        GM_Particle.ins.showParticle(0, transform);
        Lv1_NhanVat.ins.doneAction();

        AudioManager.ins.PlayMusic("ui", 1);
        // Only x is tweened, so the object leaves horizontally, and the next step starts once the
        // 0.5 s move ends.
        iTween.MoveTo(col, iTween.Hash("x", 5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        Lv1_GM_Canh_2.ins.actionBanTay();
    }
}
