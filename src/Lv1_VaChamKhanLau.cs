/*
 * Acts as a wiping zone. While an object tagged "lv1_khan_tam" stays inside it, every giot_nuoc
 * sprite loses a little alpha on each stay callback. Once the first sprite is fully transparent,
 * the wipe completes: the tool is frozen and sent back to trans_origin, and
 * Lv1_GM_Game.actionChuyenCanh runs 1.5 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv1_VaChamKhanLau : MonoBehaviour {
    public GameObject khan_lau;
    public GameObject helpKhanLau;
    public GameObject[] giot_nuoc;
    public Transform trans_origin;

    private float time;
    private bool isKhanLau;

    private Renderer ren_nuoc_0;

    private void Start()
    {
        // Only the first drop's renderer is cached, because its alpha alone decides when the wipe
        // is complete.
        ren_nuoc_0 = giot_nuoc[0].GetComponent<Renderer>();
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv1_khan_tam" && !isKhanLau)
        {
            col.gameObject.GetComponent<Lv1_KeoVoiNuoc>().hideHelp();
            AudioManager.ins.PlaySingle("effect", 0, true);
        }
    }
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv1_khan_tam" && !isKhanLau)
        {
            // Starting from alpha 1 at 0.009 per call, the first drop drops below zero on the
            // 112th call, so the 113th call starts _Done.
            if (ren_nuoc_0.material.color.a <= 0 && !isKhanLau)
            {
                StartCoroutine(_Done(col.gameObject));
            }
            else
            {
                for (int i = 0; i < giot_nuoc.Length; i++)
                {
                    // Reading .material gives each renderer its own material instance, so fading
                    // one drop leaves others that share the asset untouched.
                    Renderer ren_nuoc = giot_nuoc[i].GetComponent<Renderer>();
                    Color c = ren_nuoc.material.color;
                    c.a -= 0.009f;
                    ren_nuoc.material.color = c;
                }
            }
        }
    }
    private IEnumerator _Done(GameObject col)
    {
        // Set at once so that later stay callbacks in the same overlap cannot start a second
        // _Done.
        isKhanLau = true;
        gameObject.GetComponent<Collider2D>().enabled = false;

        col.GetComponent<Collider2D>().enabled          = false;
        col.GetComponent<Lv1_KeoVoiNuoc>().hideHelp();
        col.GetComponent<Lv1_KeoVoiNuoc>().enabled      = false;

        // The tool's collider and drag script are already off, so it cannot be grabbed while it
        // tweens home.
        iTween.MoveTo(col, iTween.Hash("position", trans_origin.position, "time", 0.5f, "easetype", iTween.EaseType.linear));

        AudioManager.ins.PlayMusic("done", 0);

        GM_Particle.ins.showParticle(0, transform);

        yield return new WaitForSeconds(1.5f);
        Lv1_GM_Game.ins.actionChuyenCanh();
    }
    private void OnTriggerExit2D(Collider2D other)
    {        
        if (other.gameObject.tag == "lv1_khan_tam")
        {            

        }
    }


}
