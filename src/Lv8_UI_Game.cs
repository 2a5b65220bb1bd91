/*
 * Manages six item panels opened from icons. showUI opens at most one panel at a time: it slides
 * UI_Obj to local x 250, bounces Obj_Item[stt] to 0 and gives that ScrollSnap a two-screen swipe
 * out and back. ButtonDone(k) hides ButonDone[k], ticks tick_done_UI[k] and closes the current
 * panel. When all six are complete, it shows tick_done and leaves isActive set, so no panel can
 * open again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv8_UI_Game : MonoBehaviour
{
    public GameObject tick_done;
    public GameObject UI_Obj;
    public GameObject[] UI_Scroll;
    public GameObject[] Obj_Item;
    public GameObject[] ButonDone;
    public GameObject[] tick_done_UI;

    public static Lv8_UI_Game ins;

    /// <summary>
    /// isActive blocks showUI while a panel is open; only _hideUI(false) clears it.
    /// </summary>
    private bool isActive;
    private bool isOne;
    /// <summary>
    /// cur records which Obj_Item to slide away. ButtonDone and showIcon both close by this index,
    /// not by k.
    /// </summary>
    private int cur;
    private bool[] isComplete = new bool[6];

    // Use this for initialization
    private void Start()
    {
        ins = this;
    }

    public void showUI(int stt)
    {
        if (!isActive)
        {
            isActive = true;
            cur = stt;
            StartCoroutine(_showUI(stt));
        }
    }

    public void showIcon()
    {
        StartCoroutine(_hideUI(false));
    }

    public void ButtonDone(int k)
    {
        ButonDone[k].SetActive(false);
        isComplete[k] = true;
        tick_done_UI[k].SetActive(true);
        // Indices 0 to 5 are checked explicitly, so isComplete must stay six long. Repeating a k
        // only sets true again.
        if (isComplete[0] && isComplete[1] && isComplete[2] && isComplete[3] && isComplete[4] && isComplete[5])
        {
            StartCoroutine(_hideUI(true));
        }
        else
        {
            StartCoroutine(_hideUI(false));
        }
    }

    private IEnumerator _showUI(int stt)
    {
        AudioManager.ins.PlayMusic("ui", 1);
        iTween.MoveTo(UI_Obj, iTween.Hash("x", 250f, "time", 0.3f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(Obj_Item[stt], iTween.Hash("x", 0, "time", 0.3f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
        yield return new WaitForSeconds(0.2f);
        AudioManager.ins.PlaySingle("ui", 1, true);
        UI_Scroll[stt].GetComponent<UnityEngine.UI.Extensions.ScrollSnap>().NextScreen();
        yield return new WaitForSeconds(0.1f);
        UI_Scroll[stt].GetComponent<UnityEngine.UI.Extensions.ScrollSnap>().NextScreen();
        yield return new WaitForSeconds(0.5f);
        UI_Scroll[stt].GetComponent<UnityEngine.UI.Extensions.ScrollSnap>().PreviousScreen();
        yield return new WaitForSeconds(0.1f);
        UI_Scroll[stt].GetComponent<UnityEngine.UI.Extensions.ScrollSnap>().PreviousScreen();
    }

    private IEnumerator _hideUI(bool val)
    {
        AudioManager.ins.PlayMusic("ui", 1);
        iTween.MoveTo(Obj_Item[cur], iTween.Hash("x", -200f, "time", 0.3f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.3f);
        // This move has no islocal, so x 0 is a world position, unlike the local x 250 used in
        // _showUI.
        iTween.MoveTo(UI_Obj, iTween.Hash("x", 0f, "time", 0.3f, "easetype", iTween.EaseType.linear));
        if (!val)
        {
            isActive = false;
        }
        else
        {
            tick_done.SetActive(true);
        }
    }
}
