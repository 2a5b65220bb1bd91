/*
 * Counts drops of objects tagged lv7_nhip whose Lv7_Col_Nhip reports isGapGo as false. Each drop
 * reveals the next go_tren_dia object and calls checkDoneGo. After the third drop, the character
 * plays its done action and the nhip drag is disabled. This object and nhip then slide to y -3,
 * and after 0.5 s Lv7_GM_Game.ins.actionCoiGiay is called.
 */
using UnityEngine;
using System.Collections;

public class Lv7_VaChamDia : MonoBehaviour
{
    public GameObject nhip;
    public GameObject[] go_tren_dia;
    private int num;
    void Start()
    {

    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv7_nhip"&& !col.gameObject.GetComponent<Lv7_Col_Nhip>().isGapGo)
        {
            AudioManager.ins.PlaySingle("done", 0, false);
            GM_Particle.ins.showParticle(0, transform);
            // num indexes go_tren_dia before it is incremented, so the array needs at least three
            // elements.
            go_tren_dia[num].SetActive(true);
            col.gameObject.GetComponent<Lv7_Col_Nhip>().checkDoneGo();
            num++;
            // The threshold is fixed at 3 and does not depend on go_tren_dia.Length.
            if (num == 3)
            {
                StartCoroutine(_complete());
            }
        }
    }
    IEnumerator _complete()
    {
        Lv7_NhanVat.ins.doneAction();
        nhip.GetComponent<Lv7_KeoNhip>().enabled = false;
        iTween.MoveTo(gameObject, iTween.Hash("y", -3f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(nhip, iTween.Hash("y", -3f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.5f);
 
        Lv7_GM_Game.ins.actionCoiGiay();
    }
}
