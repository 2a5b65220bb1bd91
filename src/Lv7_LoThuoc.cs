/*
 * Coordinates a multi-step action for the Lv7_KeoLoThuoc item. A target calls StartAction, which
 * locks the drag, starts the lo_thuoc Animator and shows the particles. EndAction then records the
 * target's step, stops both and slides LoThuocObj back to trans_lo_thuoc. While steps remain, the
 * drag, hint and colliders are re-enabled. After the last step, the object drops to y -3 and
 * Lv7_GM_Game.ins.actionCuonBang is called. The static ins is set in Start, so callers depend on
 * this object having started.
 */
using UnityEngine;
using System.Collections;

public class Lv7_LoThuoc : MonoBehaviour
{
    public GameObject LoThuocObj, lo_thuoc, particle_phunthuoc;
    public GameObject[] helpAction;
    public GameObject helpLoThuoc;
    public Transform trans_lo_thuoc;

    public static Lv7_LoThuoc ins;

    private int num;
    /// <summary>
    /// Fixed at three entries, so helpAction may hold at most three hints and every stt passed in
    /// must be 0 to 2.
    /// </summary>
    private bool[] isDone = new bool[3];
    void Start()
    {
        ins = this;
    }

    public void ShowHelp()
    {
        // Hides all hints first, then activates only the first one whose step is not done.
        HideHelp();
        for (int i = 0; i < helpAction.Length; i++)
        {
            if (!isDone[i])
            {
                helpAction[i].SetActive(true);
                break;
            }
        }

    }
    public void StartAction()
    {
        // Disabling the drag here keeps the item from being pulled away while the spray plays.
        LoThuocObj.GetComponent<Lv7_KeoLoThuoc>().enabled = false;
        HideHelp();
        lo_thuoc.GetComponent<Animator>().enabled = true;
        particle_phunthuoc.SetActive(true);
    }
    public void EndAction(int stt)
    {
        StartCoroutine(_endAction(stt));
    }

    public void HideHelp()
    {
        for (int i = 0; i < helpAction.Length; i++)
        {
            helpAction[i].SetActive(false);
        }
    }
    public void checkDone(int stt)
    {
        isDone[stt] = true;
        num++;
    }
   
    IEnumerator _endAction(int stt)
    {
        // Records the step before the 0.5 s return, so num is already updated when the check below
        // runs.
        checkDone(stt);
        lo_thuoc.GetComponent<Animator>().enabled = false;
        particle_phunthuoc.SetActive(false);
        iTween.MoveTo(LoThuocObj, iTween.Hash("position", trans_lo_thuoc.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        // num counts calls, so with three hints the third EndAction takes the finishing branch.
        if (num == helpAction.Length)
        {
            iTween.MoveTo(LoThuocObj, iTween.Hash("y", -3f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(0.5f);
            Lv7_GM_Game.ins.actionCuonBang();
        }
        else
        {
            helpLoThuoc.SetActive(true);
            LoThuocObj.GetComponent<Lv7_KeoLoThuoc>().enabled = true;
            lo_thuoc.GetComponent<Collider2D>().enabled = true;
            gameObject.GetComponent<Collider2D>().enabled = true;
        }
    }
    IEnumerator _End()
    {
 
        yield return new WaitForSeconds(0.5f);
    }
}
