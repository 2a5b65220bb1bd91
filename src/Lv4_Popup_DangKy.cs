/*
 * Runs the sign-up popup. ShowPopup scales the popup in, slides the pen into place, and then turns
 * on the pen's help marker and collider. AnhThe slides the photo in and plays its animation.
 * Complete lights each particle object in turn, scales the popup to zero and hides bg_popup,
 * undoing what ShowPopup set up. It then reveals the folder on the desk and unlocks the coffee
 * cup. ins is set in Start, so other scripts can call these methods only after this object's Start
 * has run.
 */
using UnityEngine;
using System.Collections;

public class Lv4_Popup_DangKy : MonoBehaviour
{
    public GameObject bg_popup, but_viet, anh_the, ho_so_tren_ban, ly_ca_fe, helpButViet ,helpLyCafe;
    public Transform trans_but_viet , trans_anh_the;
    public GameObject[] particle_done;
    /// <summary>
    /// Static handle set in Start; it stays null until then, and another instance's Start would
    /// overwrite it.
    /// </summary>
    public static Lv4_Popup_DangKy ins;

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

    public void AnhThe()
    {
        StartCoroutine(_Anhthe());
    }

    IEnumerator _showPopup()
    {
        // am thanh hien len
        AudioManager.ins.PlayMusic("ui", 4);
        bg_popup.SetActive(true);
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.7f, "easetype", iTween.EaseType.spring));
        // The scale tween lasts 0.7 s, so the 0.9 s wait lets the spring settle before the pen
        // appears.
        yield return new WaitForSeconds(0.9f);
        but_viet.SetActive(true);
        iTween.MoveTo(but_viet, iTween.Hash("position", trans_but_viet.position, "time", 0.5f, "easetype", iTween.EaseType.spring));
        yield return new WaitForSeconds(0.2f);
        // am thanh item ban hien
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.3f);

        helpButViet.SetActive(true);
        // The pen's collider is enabled only after the 0.5 s slide-in wait, so the pen can't be
        // clicked while it is still moving.
        but_viet.GetComponent<Collider2D>().enabled = true;
    }
    IEnumerator _Anhthe()
    {
        anh_the.SetActive(true);
        iTween.MoveTo(anh_the, iTween.Hash("position", trans_anh_the.position, "time", 0.5f, "easetype", iTween.EaseType.spring));
        yield return new WaitForSeconds(0.2f);
        // am thanh item ban hien
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.3f);

        anh_the.GetComponent<Animation>().Play();

    }
    IEnumerator _complete()
    {
        // Particle objects switch on 0.4 s apart; with three entries this takes 1.2 s before the
        // extra 0.5 s wait, and an empty array skips straight to it.
        for (int i = 0; i < particle_done.Length; i++)
        {
            particle_done[i].SetActive(true);
            yield return new WaitForSeconds(0.4f);
        }
        yield return new WaitForSeconds(0.5f);
        AudioManager.ins.PlayMusic("ui", 5);
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.7f, "easetype", iTween.EaseType.easeInSine));
        yield return new WaitForSeconds(0.7f);

        // bg_popup is hidden only after the full 0.7 s scale-down has finished.
        bg_popup.SetActive(false);
        ho_so_tren_ban.SetActive(true);
        // hien particle
        GM_Particle.ins.showParticle(1, ho_so_tren_ban.transform);
        AudioManager.ins.PlaySingle("done", 0, false);
        AudioManager.ins.HoanThanhAction();
        yield return new WaitForSeconds(0.5f);
        // The coffee cup becomes usable 0.5 s after the done sound, together with its help marker.
        ly_ca_fe.GetComponent<Collider2D>().enabled = true;
        helpLyCafe.SetActive(true);
    }
}
