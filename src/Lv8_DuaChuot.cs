/*
 * Tracks two steps reported through checkDone on the static ins instance. Once both are in, it
 * runs a finishing sequence: it destroys every dua_chuot object with a particle each, flashes
 * particle_done and reveals icon. It then turns on the particle objects one by one, slides UI_old
 * out and UI_Obj in, and swipes the ScrollSnap forward and back. showHelp and hideHelp toggle the
 * helpItem hints, showing only those whose step is still unfinished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv8_DuaChuot : MonoBehaviour
{
    public GameObject icon;
    public GameObject ac_dua_chuot;
    public GameObject[] dua_chuot;
    public Transform trans_origin;
    public GameObject[] helpItem;
    public GameObject UI_old;
    public GameObject UI_Obj;
    public GameObject UI_Scroll;
    public GameObject[] particle;
    public GameObject particle_done;

    private int num;
    public static Lv8_DuaChuot ins;
    /// <summary>
    /// There is one flag per step, and showHelp indexes it in parallel with helpItem, so helpItem
    /// must hold at most two entries.
    /// </summary>
    private bool[] isDone = new bool[2];
    // Use this for initialization
    void Start()
    {
        ins = this;
    }

    public void checkDone(int stt)
    {
        isDone[stt] = true;
        // num counts calls, not distinct steps, so reporting the same stt twice also reaches 2.
        num++;
        if (num == 2)
        {
            StartCoroutine(_complete());
        }
        else
        {
            // ac_dua_chuot is activated only after the first report.
            ac_dua_chuot.SetActive(true);
        }
    }

    public void showHelp()
    {
        for (int i = 0; i < helpItem.Length; i++)
        {
            if (!isDone[i])
            {
                helpItem[i].SetActive(true);
            }
        }
    }

    public void hideHelp()
    {
        for (int i = 0; i < helpItem.Length; i++)
        {
            helpItem[i].SetActive(false);
        }
    }

    IEnumerator _complete()
    {
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < dua_chuot.Length; i++)
        {
            GM_Particle.ins.showParticle(1, dua_chuot[i].transform);
            Destroy(dua_chuot[i]);
        }
        particle_done.SetActive(true);
        icon.SetActive(true);
        
        yield return new WaitForSeconds(1.5f);
        particle_done.SetActive(false);
        for (int i = 0; i < particle.Length; i++)
        {
            particle[i].SetActive(true);
            // Each particle object turns on 0.3 s after the previous one; for example, three
            // objects take 0.9 s before the UI moves.
            yield return new WaitForSeconds(0.3f);
        }
        AudioManager.ins.PlayMusic("ui", 1);
        iTween.MoveTo(UI_old, iTween.Hash("x", 5f, "time", 0.3f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(UI_Obj, iTween.Hash("x", 0f, "time", 0.3f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(0.3f);
        // Two NextScreen calls followed by two PreviousScreen calls leave the scroll on the screen
        // it started on, giving a short swipe out and back.
        UI_Scroll.GetComponent<UnityEngine.UI.Extensions.ScrollSnap>().NextScreen();
        yield return new WaitForSeconds(0.1f);
        UI_Scroll.GetComponent<UnityEngine.UI.Extensions.ScrollSnap>().NextScreen();
        yield return new WaitForSeconds(0.5f);
        UI_Scroll.GetComponent<UnityEngine.UI.Extensions.ScrollSnap>().PreviousScreen();
        yield return new WaitForSeconds(0.1f);
        UI_Scroll.GetComponent<UnityEngine.UI.Extensions.ScrollSnap>().PreviousScreen();
    }
}
