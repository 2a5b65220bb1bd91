/*
 * Target that accepts Lv7_KeoDoPhaChe items one at a time. On entry it clears that item's hint
 * flag in Lv7_Popup_PhaChe, hides all hints and disables the item's collider and drag. Item stt 2
 * is tilted to 100 degrees, poured with particle_mat_ong for 2 s and moved back. Any other item
 * spins up to trans_up, then drops to trans_down while shrinking to zero. CheckDone reopens the
 * target. After three completions it enables the ong_nghiem button and collider and shows the
 * hint; otherwise the remaining hints return.
 */
using UnityEngine;
using System.Collections;

public class Lv7_VaChamDoPhaChe : MonoBehaviour
{
    public GameObject ong_nghiem, particle_mat_ong, helpItem;
    public Transform trans_up, trans_down, trans_mat_ong_origin, trans_mat_ong_move;
    /// <summary>
    /// isDone is true from an item's entry until its animation reaches CheckDone, so an item
    /// arriving mid-animation is ignored. num counts finished animations.
    /// </summary>
    private bool isDone;
    private int stt, num;
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv7_do_pha_che" && !isDone)
        {
            isDone = true;
            // The stt read from the item selects both which hint flag is cleared and which
            // animation runs.
            stt = col.GetComponent<Lv7_KeoDoPhaChe>().stt;
            helpItem.SetActive(false);
            Lv7_Popup_PhaChe.ins.HelpDone(stt);
            Lv7_Popup_PhaChe.ins.HideHelp();
            // Disabling the item's collider stops it from entering again. Its drag is disabled a
            // few lines later.
            col.gameObject.GetComponent<Collider2D>().enabled = false;
            if (stt == 2)
            {
                StartCoroutine(RotVaoCoc(col.gameObject));
            }
            else
            {
                StartCoroutine(DiChuyenVaoCoc(col.gameObject));
            }
            col.GetComponent<Lv7_KeoDoPhaChe>().enabled = false;
 
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {

    }

    IEnumerator DiChuyenVaoCoc(GameObject objCol)
    {
        iTween.MoveTo(objCol, iTween.Hash("position", trans_up.position, "time", 0.4f, "easetype", iTween.EaseType.linear));
        // 720 degrees is two full turns during the 0.4 s rise to trans_up.
        iTween.RotateTo(objCol, iTween.Hash("rotation", new Vector3(0, 0, 720), "time", 0.4f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.4f);
        iTween.MoveTo(objCol, iTween.Hash("position", trans_down.position, "time", 0.5f, "easetype", iTween.EaseType.linear));    
        // Shrinking to zero scale during the 0.5 s drop makes the item vanish into the target at
        // trans_down.
        iTween.ScaleTo(objCol, iTween.Hash("scale", new Vector3(0, 0), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        AudioManager.ins.PlayMusic("done", 0);
        GM_Particle.ins.showParticle(0, trans_down);
        CheckDone();
    }
    IEnumerator RotVaoCoc(GameObject objCol)
    {
        iTween.MoveTo(objCol, iTween.Hash("position", trans_mat_ong_move.position, "time", 0.4f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(objCol, iTween.Hash("rotation", new Vector3(0, 0, 100), "time", 0.4f, "easetype", iTween.EaseType.linear));
        // Waits 0.5 s, slightly longer than the 0.4 s tilt, before the pour particles start.
        yield return new WaitForSeconds(0.5f);
        particle_mat_ong.SetActive(true);
        yield return new WaitForSeconds(2);
        AudioManager.ins.PlayMusic("done", 0);
        GM_Particle.ins.showParticle(0, trans_down);
  
        // The return tween starts without a wait, so CheckDone, and with it the next drop, is
        // allowed while the item is still moving back.
        iTween.MoveTo(objCol, iTween.Hash("position", trans_mat_ong_origin.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(objCol, iTween.Hash("rotation", new Vector3(0, 0,0), "time", 0.5f, "easetype", iTween.EaseType.linear));
        particle_mat_ong.SetActive(false);
        CheckDone();
    }
    void CheckDone()
    {
        // Reopens the target for the next item before counting.
        isDone = false;
        num++;
        // num counts completions rather than distinct items. For example, the third finished
        // animation unlocks ong_nghiem.
        if(num == 3)
        {
            ong_nghiem.GetComponent<Lv7_Button_OngNghiem>().enabled = true;
            ong_nghiem.GetComponent<Collider2D>().enabled = true;
            helpItem.SetActive(true);
        }   
        else
        {
            Lv7_Popup_PhaChe.ins.ShowHelp();
        }
    }

}
