/*
 * The checklist popup opened by Lv5_GM_Game after the intro speech: it scales in, slides the pen
 * into place, and enables the pen's collider and help. Complete is called by Lv5_ButViet after
 * signing. It shows a particle for 2 s, scales the popup out and hides the background. It then
 * switches the particle off and calls Lv5_GM_Game.StartGame to begin the dialog loop. ins is set
 * in Start and must exist before Lv5_GM_Game's speech ends.
 */
using UnityEngine;
using System.Collections;

public class Lv5_Popup_List : MonoBehaviour
{
    public GameObject bg_popup, but_viet, helpButViet;
    public Transform trans_but_viet;
    public GameObject particle_done;
    public static Lv5_Popup_List ins;
    // Use this for initialization
    void Start()
    {
        ins = this;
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
        // am thanh hien len
        AudioManager.ins.PlayMusic("ui", 4);
        bg_popup.SetActive(true);
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.7f, "easetype", iTween.EaseType.spring));
        // The 0.9 s wait covers the 0.7 s spring scale before the pen appears.
        yield return new WaitForSeconds(0.9f);
        but_viet.SetActive(true);
        iTween.MoveTo(but_viet, iTween.Hash("position", trans_but_viet.position, "time", 0.5f, "easetype", iTween.EaseType.spring));
        yield return new WaitForSeconds(0.2f);
        // am thanh item ban hien
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.3f);

        helpButViet.SetActive(true);
        // The collider is enabled last, after the 0.5 s slide-in wait, so the pen can't be clicked
        // mid-move.
        but_viet.GetComponent<Collider2D>().enabled = true;
    }

    IEnumerator _complete()
    {
        particle_done.SetActive(true);
        // The two waits keep the particle visible for 2 s before the popup scales out.
        yield return new WaitForSeconds(1.5f);
        yield return new WaitForSeconds(0.5f);
        AudioManager.ins.PlayMusic("ui", 5);
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.7f, "easetype", iTween.EaseType.easeInSine));
        yield return new WaitForSeconds(0.7f);

        bg_popup.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        // The particle is switched off only after the popup is gone, and only then does the game
        // start.
        particle_done.SetActive(false);
        Lv5_GM_Game.ins.StartGame();
    }
}
