/*
 * Counts entries of an object tagged "lv9_luoc". Each entry plays a sound, hides the help object
 * and spawns a short-lived TocRoi copy just left of the entering object. The 18th entry disables
 * this collider and the ac_chai_toc drag script, plays completion effects, drops ac_chai_toc to y
 * = -4 and then calls Lv1_GM_Game.actionNoToc.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Lv1_VaChamLuoc : MonoBehaviour {
    public GameObject ac_chai_toc;
    public GameObject helpAction;    
    public Transform trans_particle_done;
    public Transform trans_origin;

    private bool isDone;

    private GameObject toc_roi;
    private Vector3 pos_toc;
    private int num;
    private void Start()
    {
        // Loads the TocRoi prefab from a Resources folder once, and each entry instantiates a copy
        // of it.
        toc_roi = Resources.Load("TocRoi") as GameObject;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv9_luoc" && !isDone)
        {
            AudioManager.ins.PlaySingle("effect", 0, true);
            helpAction.SetActive(false);
            pos_toc = col.gameObject.transform.position;
            // The loaded prefab is positioned before it is instantiated, so the copy spawns 0.764
            // units left of the entering object at the same y and z.
            toc_roi.transform.position = new Vector3(pos_toc.x - 0.764f, pos_toc.y, pos_toc.z);

            GameObject toc = Instantiate(toc_roi);
            // Each copy removes itself 1.5 s after it spawns, so frequent entries don't pile up
            // objects.
            Destroy(toc, 1.5f);
            _checkDone(col.gameObject);
        }
    }
    private void _checkDone(GameObject col)
    {
        num++;
        // Because this is an exact equality, _Complete starts once, on the 18th entry, and the
        // isDone it sets stops all further counting.
        if (num == 18)
        {
            StartCoroutine(_Complete(col));
        }
    }
    private IEnumerator _Complete(GameObject col)
    {
        GetComponent<Collider2D>().enabled = false;

        isDone = true;
        ac_chai_toc.GetComponent<Lv1_KeoVoiNuoc>().enabled = false;
        AudioManager.ins.PlaySingle("done", 0, false);
        AudioManager.ins.HoanThanhAction();
        GM_Particle.ins.showParticle(1, trans_particle_done);
        iTween.MoveTo(ac_chai_toc, iTween.Hash("y", -4f, "time", 0.5f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);
        Lv1_GM_Game.ins.actionNoToc();

    }
}
