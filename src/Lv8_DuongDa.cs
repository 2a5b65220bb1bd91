/*
 * Counts five finished spots reported through _Done and keeps one hint visible: the first helpItem
 * whose spot is not yet done. On the fifth report it disables Lv8_KeoDuongDa on muong_kem_duong_da
 * and tweens that object back to trans_origin. It then plays the done sound and a particle,
 * destroys the object after 0.5 s and calls Lv8_GM_Mat.actionBanTay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv8_DuongDa : MonoBehaviour
{
    public GameObject muong_kem_duong_da;
    public GameObject hieu_ung;
    public GameObject[] helpItem;
    public Transform trans_origin;
    private int num;
    /// <summary>
    /// Five flags, indexed in parallel with helpItem by showHelp, so helpItem must not hold more
    /// than five entries.
    /// </summary>
    private bool[] isDone = new bool[5];
    public static Lv8_DuongDa ins;
    void Start()
    {
        ins = this;
    }

    public void _Done(int stt)
    {
        hideHelp();
        isDone[stt] = true;
        // num counts calls, so a repeated stt still advances toward five.
        num++;
        if(num == 5)
        {
            StartCoroutine(_complete());
        }
        else
        {
            showHelp();
        }
    }

    public void showHelp()
    {
        hideHelp();
        for (int i = 0; i < helpItem.Length; i++)
        {
            if (!isDone[i])
            {
                helpItem[i].SetActive(true);
                // break stops at the first unfinished index. For example, with spots 0 and 1 done,
                // only helpItem[2] shows.
                break;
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
        muong_kem_duong_da.GetComponent<Lv8_KeoDuongDa>().enabled = false;
        iTween.MoveTo(muong_kem_duong_da, iTween.Hash("position", trans_origin.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        hieu_ung.SetActive(false);
        AudioManager.ins.PlayMusic("done", 0);
        GM_Particle.ins.showParticle(0, transform);
        yield return new WaitForSeconds(0.5f);
        Destroy(muong_kem_duong_da);
        Lv8_GM_Mat.ins.actionBanTay();
    }
}
