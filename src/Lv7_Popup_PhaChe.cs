/*
 * Runs the Lv7_Popup_PhaChe popup. Showing it scales the popup up, enables Lv7_KeoDoPhaChe on
 * every item, gives vc_binh_nghiem a kinematic Rigidbody2D and then shows hints. checkHelp keeps
 * one flag per item. HelpDone clears a flag so that ShowHelp skips that item's hint, while
 * HideHelp hides all of them. Lv7_VaChamDoPhaChe calls these methods as items are dropped in.
 */
using UnityEngine;
using System.Collections;

public class Lv7_Popup_PhaChe : MonoBehaviour {
    public GameObject bg_popup;
    public GameObject[] help_keo_do_pha_che, item;
    public GameObject vc_binh_nghiem;
    public Transform trans_coc;
    public static Lv7_Popup_PhaChe ins;
    /// <summary>
    /// Three entries, so help_keo_do_pha_che needs at least three elements and HelpDone accepts stt
    /// 0 to 2.
    /// </summary>
    private bool[] checkHelp = new bool[] { true, true, true };
	// Use this for initialization
	void Start () {
        ins = this;
        ShowPopup();
	}
    public void HelpDone(int stt)
    {
        checkHelp[stt] = false;
    }

    public void ShowPopup()
    {
        StartCoroutine(_showPopup());
    }

    public void Complete()
    {
        StartCoroutine(_complete());
    }
    public void ShowHelp()
    {
        // Unlike the single-hint ShowHelp methods elsewhere, this one shows every pending hint at
        // once.
        for(int i = 0; i < checkHelp.Length; i++)
        {
            if (checkHelp[i])
            {
                help_keo_do_pha_che[i].SetActive(true);
            }
        }
    }
    public void HideHelp()
    {
        // Hides all three hints regardless of their flags. Items whose flags are still set
        // reappear on the next ShowHelp.
        for (int i = 0; i < checkHelp.Length; i++)
        {
            help_keo_do_pha_che[i].SetActive(false);
        }
    }
    IEnumerator _showPopup()
    {
        AudioManager.ins.PlayMusic("ui", 4);
        bg_popup.SetActive(true);
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.7f, "easetype", iTween.EaseType.easeInOutBounce));
        // Items become draggable only after the 0.7 s scale-up plus a 0.2 s pause.
        yield return new WaitForSeconds(0.9f);
        for(int i = 0; i < item.Length; i++)
        {
            item[i].GetComponent<Lv7_KeoDoPhaChe>().enabled = true;
        }
        // The kinematic Rigidbody2D lets trigger messages fire between vc_binh_nghiem and the
        // dragged items.
        vc_binh_nghiem.AddComponent<Rigidbody2D>().isKinematic = true;
        yield return new WaitForSeconds(0.3f);
        ShowHelp();
    }
    IEnumerator _complete()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.7f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.7f);
        bg_popup.SetActive(false);
    }
}
