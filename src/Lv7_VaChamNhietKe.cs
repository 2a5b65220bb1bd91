/*
 * Target for objects tagged lv7_nhiet_ke, whose parent carries the Lv7_KeoNhietKe drag. _KetQua
 * runs once. It moves the parent to trans_move and runs its Animator with effect shown for 4 s. It
 * then shows ket_qua for 1.5 s with success sounds. Finally it slides the parent off to x 10 while
 * the giot_nuoc objects appear 0.3 s apart, then calls actionKhanLau.
 */
using UnityEngine;
using System.Collections;

public class Lv7_VaChamNhietKe : MonoBehaviour
{
    public GameObject effect, ket_qua, helpItem;
    public GameObject[] giot_nuoc;
    public Transform trans_move;
    private bool isDone;
    private GameObject parent;
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv7_nhiet_ke" && !isDone)
        {
            StartCoroutine(_KetQua(col.gameObject));
        }
    }
    void OnTriggerStay2D(Collider2D col)
    {

    }
    IEnumerator _KetQua(GameObject col)
    {
        // Set at the start so further entries during the 7-plus-second sequence are ignored.
        isDone = true;
        parent = col.transform.parent.gameObject;
        parent.GetComponent<Lv7_KeoNhietKe>().enabled = false;
        gameObject.GetComponent<Collider2D>().enabled = false;
        helpItem.SetActive(false);
        iTween.MoveTo(parent, iTween.Hash("position", trans_move.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.3f);
        effect.SetActive(true);
        // The parent's Animator is switched on only for the 4 s wait, then switched off again.
        parent.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(4);
        AudioManager.ins.PlaySingle("done", 0, false);
        GM_Particle.ins.showParticle(0, ket_qua.transform);
        parent.GetComponent<Animator>().enabled = false;
        effect.SetActive(false);
        ket_qua.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        AudioManager.ins.PlaySingle("done", 0, false);
        AudioManager.ins.HoanThanhAction();
        ket_qua.SetActive(false);
        iTween.MoveTo(parent, iTween.Hash("x", 10f, "time", 1f, "easetype", iTween.EaseType.linear));
        // With n drops the loop takes 0.3 n s. For example, three drops take 0.9 s plus the final
        // 0.3 s before the game manager is called.
        for (int i = 0; i < giot_nuoc.Length; i++)
        {
            giot_nuoc[i].SetActive(true);
            yield return new WaitForSeconds(0.3f);
        }
        yield return new WaitForSeconds(0.3f);
        Lv7_GM_Game.ins.actionKhanLau();
    }
}
