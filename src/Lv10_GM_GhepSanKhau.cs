/*
 * Controls this level through a static instance that is set in Start and used by the buttons and
 * drag scripts. The action* methods unlock one piece at a time: each tweens the piece to its
 * target and then enables its Lv10_KeoRem drag script and its help object, while actionNenSanKhau
 * only enables the collider of a piece that is already placed. _Change swaps which variant of a
 * category is visible, shows the done button and plays a particle. actionShowUI and actionHideUI
 * slide the option panel in and out, and hiding hands over to Lv10_GM_MuaBale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class Lv10_GM_GhepSanKhau : MonoBehaviour {

    public GameObject nen_san_khau;
    public GameObject rem_san_khau;
    public GameObject backgournd;
    public GameObject den_trai;
    public GameObject den_phai;

    /// <summary>
    /// These are variant arrays, one per category; _Change shows only the entry at the given index,
    /// so each array must cover every index its button can send.
    /// </summary>
    public GameObject[]     nen;
    public GameObject[]     rem;
    public GameObject[]     background;
    public GameObject[]     den;

    /// <summary>
    /// Points at whichever variant array the latest _Change call selected, and it stays set between
    /// calls.
    /// </summary>
    private GameObject[]     item;

    public GameObject objUI;
    public ScrollSnap         objScroll;
    public GameObject ButtonDone;

    public GameObject helpNenSanKhau;
    public GameObject helpRemSanKhau;
    public GameObject helpBackground;
    public GameObject helpDenTrai;
    public GameObject helpDenPhai;


    public Transform trans_rem;
    public Transform trans_background;
    public Transform trans_den;
    public Transform trans_particle_nen;
    public Transform trans_particle_rem;
    public Transform trans_particle_background;
    public Transform trans_particle_den;

    /// <summary>
    /// Assigned in Start, so anything calling through ins must run after this object's Start.
    /// </summary>
    public static Lv10_GM_GhepSanKhau ins;

    /// <summary>
    /// Set by _Change for each category; it is both the GM_Particle index and the value that picks
    /// the effect sound.
    /// </summary>
    private int p;    
    private Transform trans_particle_done;
    private static Dictionary<string, int> pn;


    // Use this for initialization
    void Start () {

        ins = this;
	}

    public void actionNenSanKhau()
    {
        nen_san_khau.GetComponent<Collider2D>().enabled = true;
        helpNenSanKhau.SetActive(true);
    }
    public void actionRemSanKhau()
    {        
        StartCoroutine(_showItem(rem_san_khau, trans_rem, helpRemSanKhau));        
    }
    public void actionBackGround()
    {        
        StartCoroutine(_showItem(backgournd, trans_background, helpBackground));
    }
    public void actionDenTrai()
    {        
        StartCoroutine(_showItem(den_trai, trans_den, helpDenTrai));
    }
    public void actionDenPhai()
    {        
        StartCoroutine(_showItem(den_phai, trans_den, helpDenPhai));
    }

    
    /// <summary>
    /// Shared by the four piece-reveal methods. The tween lasts 1 s and the sound plays halfway
    /// through. The drag script and the help are enabled only after the full second, so the piece
    /// can't be grabbed mid-move. The moved object must carry a Lv10_KeoRem component.
    /// </summary>
    private IEnumerator _showItem(GameObject action, Transform trans_move, GameObject helpAction)
    {
        iTween.MoveTo(action, iTween.Hash("position", trans_move.position, "time", 1f, "easetype", iTween.EaseType.easeInOutBounce));
        yield return new WaitForSeconds(0.5f);
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.5f);
        action.GetComponent<Lv10_KeoRem>().enabled = true;
        helpAction.SetActive(true);
    }

    public void actionShowUI()
    {
        StartCoroutine(_showUI());
    }
    public void actionHideUI()
    {
        StartCoroutine(_hideUI());
    }
    /// <summary>
    /// Slides the panel to x = 0, then steps the ScrollSnap two screens forward and two back; the
    /// whole run takes about 1.2 s (0.5 + 0.1 + 0.5 + 0.1).
    /// </summary>
    private IEnumerator _showUI()
    {
        AudioManager.ins.PlayMusic("ui", 1);
        iTween.MoveTo(objUI, iTween.Hash("x", 0, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
        yield return new WaitForSeconds(0.5f);
        objScroll.NextScreen();
        yield return new WaitForSeconds(0.1f);
        objScroll.NextScreen();
        yield return new WaitForSeconds(0.5f);
        objScroll.PreviousScreen();
        yield return new WaitForSeconds(0.1f);
        objScroll.PreviousScreen();
    }
    /// <summary>
    /// Slides the panel out to x = -222 and calls Lv10_GM_MuaBale.showUI 0.5 s later, once the
    /// slide has ended.
    /// </summary>
    private IEnumerator _hideUI()
    {        
        iTween.MoveTo(objUI, iTween.Hash("x", -222f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
        yield return new WaitForSeconds(0.2f);
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.3f);        
        Lv10_GM_MuaBale.ins.showUI();
    }
    /// <summary>
    /// type selects the category and stt the variant. Example: type "rem" with stt 2 hides every
    /// rem entry, shows rem[2], plays effect clip 0 and shows particle 2 at trans_particle_rem.
    /// </summary>
    public void _Change(string type, int stt)
    {        
        // An unrecognised type matches no case, so item, p and the particle transform keep their
        // values from the previous call; on the very first call item is still null.
        switch (type)
        {
            case "nen":
                item                    = nen;
                p                       = 1;        
                trans_particle_done     = trans_particle_nen;
                break;
            case "rem":
                item                    = rem;
                p                       = 2;
                trans_particle_done     = trans_particle_rem;
                break;
            case "background":
                item                    = background;
                p                       = 3;
                trans_particle_done     = trans_particle_background;
                break;
            case "den":
                item                    = den;
                p                       = 5;
                trans_particle_done     = trans_particle_den;
                break;                
        }
      
            
        // The categories with p 1, 2 and 3 play effect clip 0, and "den" (p 5) plays clip 1.
        if (p == 1 || p == 2 || p == 3)
        {
            AudioManager.ins.PlaySingle("effect", 0, false);
        }
        else
        {
            AudioManager.ins.PlaySingle("effect", 1, false);
        }
        // Every variant is hidden first, so exactly one stays visible after the next line.
        for (int i = 0; i < item.Length; i++)
        {
            item[i].SetActive(false);
        }
        item[stt].SetActive(true);
        // The done button appears after any change, and its click hides the panel and removes the
        // button.
        ButtonDone.SetActive(true);
        GM_Particle.ins.showParticle(p, trans_particle_done);

    }
}
