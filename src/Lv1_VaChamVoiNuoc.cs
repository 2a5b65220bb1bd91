/*
 * Acts as a rinsing zone. While an object tagged "lv10_voi_nuoc" stays inside, the emission rate
 * of every bot particle system drops by 0.3 on each stay callback. Once the first system reaches
 * zero, the zone and the voi_nuoc drag script are disabled, the bot systems and hieu_ung are
 * hidden, and voi_nuoc moves to trans_voi_nuoc_end. isSuaTam then picks which Lv1_GM_Game step
 * follows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv1_VaChamVoiNuoc : MonoBehaviour {

    public ParticleSystem[]       bot;
    public GameObject             voi_nuoc;
    public GameObject             hieu_ung;
    public Transform              trans_voi_nuoc_end;
    public bool                   isSuaTam;

    private bool  isDone;

    private void Start()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv10_voi_nuoc" && !isDone)
        {
            // The help is hidden on voi_nuoc, the object this component holds, rather than on the
            // object that entered.
            voi_nuoc.GetComponent<Lv1_KeoVoiNuoc>().hideHelp();
        }
    }
    private void OnTriggerStay2D(Collider2D col)
    {
        if ((col.gameObject.tag == "lv10_voi_nuoc") && !isDone)
        {
            // Only bot[0] decides completion; for example, a starting rate of 30 needs about 100
            // stay callbacks before this branch runs.
            if (bot[0].emissionRate <= 0f && !isDone)
            {
                StartCoroutine(_complete(col.gameObject));
            }
            else
            {
                for (int i = 0; i < bot.Length; i++)
                {
                    bot[i].emissionRate -= 0.3f;
                }
            }
        }
    }
    private IEnumerator _complete(GameObject col)
    {
        // Set at once, so further stay callbacks in the same overlap fall through without starting
        // _complete again.
        isDone = true;

        gameObject.GetComponent<Collider2D>().enabled = false;
        voi_nuoc.gameObject.GetComponent<Lv1_KeoVoiNuoc>().enabled = false;
        
        for(int i = 0; i < bot.Length; i++)
        {
            bot[i].gameObject.SetActive(false);
        }
        hieu_ung.SetActive(false);

        iTween.MoveTo(voi_nuoc, iTween.Hash("position", trans_voi_nuoc_end.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        AudioManager.ins.PlayMusic("done", 0);
        GM_Particle.ins.showParticle(0, transform);
        yield return new WaitForSeconds(0.5f);
        // isSuaTam is set per instance, so the same script can lead to either actionDauGoi or
        // actionLuoc.
        if (isSuaTam)
        {
            Lv1_GM_Game.ins.actionDauGoi();
        }
        else
        {
            Lv1_GM_Game.ins.actionLuoc();
        }
    }
}
