/*
 * Animates the Lv7_Popup_BangChan popup in and out. Both Start and ShowPopup scale it up, slide
 * bang_chan to trans_bangchan and add a kinematic Rigidbody2D to vc_bangchan. Only after that do
 * they enable the Lv7_KeoBangChan drag and its Animation. Complete shrinks the popup and shows
 * bang_chan_nv with a particle. It then calls Lv7_GM_Game.ins.actionNhietKe.
 */
using UnityEngine;
using System.Collections;

public class Lv7_Popup_BangChan : MonoBehaviour
{
    public GameObject bg_popup, bang_chan_nv, bang_chan, vc_bangchan, helpBangChan;
    public Transform trans_bangchan;
    public static Lv7_Popup_BangChan ins;

    void Start()
    {
        // Start both registers the singleton and opens the popup, so the popup appears as soon as
        // this object starts.
        ins = this;
        StartCoroutine(_showPopup());
    }
    public void ShowPopup()
    {
        StartCoroutine(_showPopup());
    }

    public void Complete()
    {
        StartCoroutine(_complete());
    }

    IEnumerator _showPopup()
    {
        AudioManager.ins.PlayMusic("ui", 4);
        bg_popup.SetActive(true);
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.7f, "easetype", iTween.EaseType.easeInOutBounce));
        // 0.9 s covers the 0.7 s scale tween plus a short pause before bang_chan appears.
        yield return new WaitForSeconds(0.9f);
        bang_chan.SetActive(true);
        iTween.MoveTo(bang_chan, iTween.Hash("position", trans_bangchan.position, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
        // Splits the 0.5 s slide into 0.2 s and 0.3 s, so the ui sound plays mid-slide and the
        // setup below runs when the slide ends.
        yield return new WaitForSeconds(0.2f);
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.3f);
        // Unity sends 2D trigger messages only when at least one of the two colliders has a
        // Rigidbody2D. A kinematic body here does not respond to gravity.
        vc_bangchan.AddComponent<Rigidbody2D>().isKinematic = true;
        helpBangChan.SetActive(true);
        bang_chan.GetComponent<Lv7_KeoBangChan>().enabled = true;
        bang_chan.GetComponent<Animation>().enabled = true;
    }
    IEnumerator _complete()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.7f, "easetype", iTween.EaseType.linear));
        // Waits for the 0.7 s shrink to finish before revealing bang_chan_nv and moving on.
        yield return new WaitForSeconds(0.7f);
        GM_Particle.ins.showParticle(0, bang_chan_nv.transform);
        bang_chan_nv.SetActive(true);
        bg_popup.SetActive(false);
        Lv7_GM_Game.ins.actionNhietKe();
    }
}
