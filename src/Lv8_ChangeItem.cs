/*
 * change(stt) shows exactly one of showObj and turns on tick_done. It also plays the configured
 * effect sound, the praise audio and a particle at trans_particle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv8_ChangeItem : MonoBehaviour
{
    public GameObject tick_done;
    public GameObject[] showObj;
    public int sound;
    public int p;
    public Transform trans_particle;

    public void change(int stt)
    {
        StartCoroutine(_showItem(stt));
    }

    IEnumerator _showItem(int stt)
    {
        if (!tick_done.activeInHierarchy)
        {
            tick_done.SetActive(true);
        }
        // Every entry is hidden first, so only showObj[stt] stays visible. stt must be a valid
        // index into showObj.
        for (int i = 0; i < showObj.Length; i++)
        {
            showObj[i].SetActive(false);
        }
        showObj[stt].SetActive(true);
        AudioManager.ins.PlaySingle("effect", sound, false);
        AudioManager.ins.KhenDepAction(true);
        GM_Particle.ins.showParticle(p, trans_particle);
        yield return new WaitForSeconds(0.5f);
    }
}
