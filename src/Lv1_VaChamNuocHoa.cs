/*
 * When an object tagged "lv1_nuoc_hoa" enters, it stops that object's drag script and runs a 5.4 s
 * sequence. binh_nuoc_hoa moves to trans_move, animates and shows its particle for 4 s, and then
 * drops to y = -5, after which GM_Complete_Level.Complete runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv1_VaChamNuocHoa : MonoBehaviour {
    public GameObject binh_nuoc_hoa;
    public GameObject particle_nuoc_hoa;

    public Transform trans_move;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv1_nuoc_hoa")
        {
            StartCoroutine(_XitNuocHoa(col.gameObject));
        }
    }
    private IEnumerator _XitNuocHoa(GameObject col)
    {
        // This component keeps no isDone flag, so switching off its collider at once is what stops
        // a later entry from restarting the sequence.
        gameObject.GetComponent<Collider2D>().enabled = false;
        col.gameObject.GetComponent<Lv1_KeoSuaTam>().enabled = false;
        AudioManager.ins.PlayMusic("ui", 1);
        iTween.MoveTo(binh_nuoc_hoa, iTween.Hash("position", trans_move.position, "time", 0.7f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.7f);
        binh_nuoc_hoa.GetComponent<Animator>().enabled = true;
        particle_nuoc_hoa.SetActive(true);
        // The spray lasts 4 s, and then the animator and the particle are switched off together.
        yield return new WaitForSeconds(4f);
        Lv1_NhanVat.ins.doneAction();
        binh_nuoc_hoa.GetComponent<Animator>().enabled = false;
        particle_nuoc_hoa.SetActive(false);
        GM_Particle.ins.showParticle(0, transform);
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(binh_nuoc_hoa, iTween.Hash("y", -5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.5f);
        // Called 0.5 s after the drop starts, so the bottle is already off screen when the level
        // completes.
        GM_Complete_Level.ins.Complete();
    }
}
