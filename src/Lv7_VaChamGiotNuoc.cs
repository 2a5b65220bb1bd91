/*
 * Fade-out target for objects tagged lv7_khan_lau. Entry plays a looping effect sound and hides
 * the hint. Each stay callback lowers the alpha of the objHihe renderers. Once one of them is
 * found at or below zero alpha, _complete runs once. It disables the drag and this collider, sends
 * the object off to x 10, plays success feedback and calls Lv7_GM_Game.ins.actionLoSiro.
 */
using UnityEngine;
using System.Collections;

public class Lv7_VaChamGiotNuoc : MonoBehaviour
{
    public GameObject helpItem;
    public GameObject[] objHihe;
    private bool isDone;
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv7_khan_lau")
        {
            AudioManager.ins.PlaySingle("effect", 1, true);
            helpItem.SetActive(false);
        }
    }
    void OnTriggerStay2D(Collider2D col)
    {
        if(col.gameObject.tag == "lv7_khan_lau" && !isDone)
        {
            // Each call fades every object in order until it meets one that is already
            // transparent, then starts _complete and stops.
            for(int i = 0; i < objHihe.Length; i++)
            {
                Renderer ren = objHihe[i].GetComponent<Renderer>();
                // Starting from alpha 1 at 0.006 per call, an object needs about 167 stay calls to
                // reach zero.
                if (ren.material.color.a <= 0 && !isDone)
                {
                    StartCoroutine(_complete(col.gameObject));
                    break;
                }
                else
                {
                    // Reading Renderer.material gives this renderer its own material instance, so
                    // fading here does not affect other objects sharing the material.
                    Color col1 = ren.material.color;
                    col1.a -= 0.006f;
                    ren.material.color = col1;
                }
            }
        }
    }

    IEnumerator _complete(GameObject col)
    {
        // Set first so that stay calls arriving during the coroutine skip the fade loop.
        isDone = true;
        col.GetComponent<Lv7_KeoKhan>().enabled = false;
        gameObject.GetComponent<Collider2D>().enabled = false;
        iTween.MoveTo(col, iTween.Hash("x", 10f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        AudioManager.ins.PlayMusic("ui", 1);
        GM_Particle.ins.showParticle(0, transform);
        AudioManager.ins.PlaySingle("done", 0, false);
        Lv7_NhanVat.ins.doneAction();
        yield return new WaitForSeconds(0.3f);
        Lv7_GM_Game.ins.actionLoSiro();
    }
}
