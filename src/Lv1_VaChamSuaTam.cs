/*
 * Acts as a trigger zone for an object tagged "lv10_sua_tam". It freezes that object's drag
 * script, tweens the nap_sua_tam lid to trans_nap and hides it, then moves the object through each
 * trans_move point and fades in the matching sua_tam sprite at every stop. Afterwards the object
 * returns to trans_origin with zero rotation, the lid reappears and tweens back to
 * trans_nap_origin, and Lv1_GM_Game.actionBongTam runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv1_VaChamSuaTam : MonoBehaviour {
    public GameObject nap_sua_tam;
    public GameObject hieu_ung;
    public GameObject[] sua_tam;
    public Transform              trans_origin;
    public Transform              trans_nap;
    public Transform              trans_nap_origin;
    public Transform[]            trans_move;


    private bool isDone;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv10_sua_tam" && !isDone)
        {
            StartCoroutine(_doSuaTam(col.gameObject));
        }
    }
    private IEnumerator _doSuaTam(GameObject col)
    {
        // Set before any yield, so repeated entries during the sequence start nothing.
        isDone = true;

        gameObject.GetComponent<Collider2D>().enabled   = false;
        col.GetComponent<Lv1_KeoSuaTam>().enabled       = false;
        col.GetComponent<Lv1_KeoSuaTam>().hideHelp();

        // The lid moves first, and the object only starts travelling 0.5 s later, once the lid has
        // been hidden.
        iTween.MoveTo(nap_sua_tam, iTween.Hash("position", trans_nap.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.3f);
        nap_sua_tam.SetActive(false);

        yield return new WaitForSeconds(0.2f);

        // sua_tam needs at least trans_move.Length entries; with two stops the loop takes 3.4 s.
        for (int i = 0; i < trans_move.Length; i++)
        {
            iTween.MoveTo(col, iTween.Hash("position", trans_move[i].position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // The object rotates only on the way to the first stop, and later stops keep that
            // angle until the return below resets it to zero.
            if (i == 0)
                iTween.RotateTo(col.gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 259.3754f), "time", 0.5f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(0.5f);
            hieu_ung.SetActive(true);
            iTween.ColorTo(sua_tam[i], iTween.Hash("a", 1f, "time", 1.2f));

            yield return new WaitForSeconds(1.2f);
            // The done sound plays after every fade, once for each stop.
            AudioManager.ins.PlaySingle("done", 0, false);
            hieu_ung.SetActive(false);
        }
        yield return new WaitForSeconds(0.3f);
        GM_Particle.ins.showParticle(0, transform);

        AudioManager.ins.PlayMusic("ui", 1);
        // The position and rotation tweens share the same 0.5 s, so the object arrives upright,
        // and the wait below matches that duration.
        iTween.MoveTo(col, iTween.Hash("position", trans_origin.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(col.gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 0f), "time", 0.5f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);

        // The lid must be reactivated before it tweens back, because it was hidden after it moved off.
        nap_sua_tam.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        AudioManager.ins.PlayMusic("ui", 1);
        iTween.MoveTo(nap_sua_tam, iTween.Hash("position", trans_nap_origin.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.3f);
        // Runs only after the lid's 0.3 s return has finished.
        Lv1_GM_Game.ins.actionBongTam();
    }
}
