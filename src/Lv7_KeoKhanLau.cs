/*
 * Drives a draggable item with several steps. While the item is held, its own hint is hidden and
 * only the hint for the first unfinished step is shown. When the move ends, the item hint returns.
 * Each step reports through checkDone. Once every report is in, the component disables itself,
 * bounces the object down to y -4 and calls Lv7_GM_Game.ins.actionBoiThuoc.
 */
using UnityEngine;
using System.Collections;

public class Lv7_KeoKhanLau : CanHold
{
    public GameObject helpItem;
    public GameObject[] helpAction;
    /// <summary>
    /// Parallel to helpAction: entry i turns true once step i has been reported, so ShowHelp skips
    /// that hint.
    /// </summary>
    private bool[] isDone;
    private int num;

    void Start()
    {
        isDone = new bool[helpAction.Length];
        for (int i = 0; i < helpAction.Length; i++)
        {
            isDone[i] = false;
        }
    }

    public override void Prepare()
    {
    }

    public override void StartHold()
    {
        helpItem.SetActive(false);
        ShowHelp();
    }

    public override void Moving()
    {
    }

    public override void EndMove()
    {
        helpItem.SetActive(true);
        HideHelp();
    }

    public override void FinishHold()
    {
    }

    public override void End()
    {
    }
    private void ShowHelp()
    {
        // Clears every hint first, so at most one hint is visible after the loop.
        HideHelp();
        for (int i = 0; i < helpAction.Length;i++ )
        {
            if (!isDone[i])
            {
                helpAction[i].SetActive(true);
                break;
            }
        }
    }
    private void HideHelp()
    {
        for (int i = 0; i < helpAction.Length; i++)
        {
            helpAction[i].SetActive(false);
        }
    }
    /// <summary>
    /// stt must be a valid helpAction index. num counts every call, repeats included, and the
    /// ending starts when it equals helpAction.Length. For example, with three hints the third call
    /// starts _End.
    /// </summary>
    public void checkDone(int stt)
    {
        isDone[stt] = true;
        num++;
        if (num == helpAction.Length)
        {
            StartCoroutine(_End());
        }
        else
        {
            ShowHelp();
        }
    }
    IEnumerator _End()
    {
        HideHelp();
        this.enabled = false;
        iTween.MoveTo(gameObject, iTween.Hash("y", -4f,"time" ,0.5f,"easetype",iTween.EaseType.easeInOutBounce));
        // The 0.5 s wait matches the 0.5 s drop tween, so the manager is called once the object is
        // off screen.
        yield return new WaitForSeconds(0.5f);
        Lv7_GM_Game.ins.actionBoiThuoc();
    }
}
