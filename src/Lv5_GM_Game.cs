/*
 * Runs the bag-packing level. The character talks for the length of its audio clip, then
 * Lv5_Popup_List opens; when it completes, StartGame shows the dialog with item_dialog[num] and
 * enables the drop collider. Each accepted item leads to checkDone, which closes the dialog and,
 * on even num, slides the checklist in to tick the next entry. checkDone then either advances num
 * and reopens the dialog, or completes the level. isActive suppresses help hints during the popup
 * and dialog transitions.
 */
using UnityEngine;
using System.Collections;

public class Lv5_GM_Game : MonoBehaviour
{

	public SkeletonAnimation nv;
	public GameObject va_cham_vat_pham, che_collider, dialog ,helpAction ,listObj, bg_popup;
	public GameObject[] item_dialog, tick;
	/// <summary>
	/// Set by showPopup and cleared once a dialog is ready; callHelp does nothing while it is true.
	/// </summary>
	bool isActive;
	public static Lv5_GM_Game ins;
	/// <summary>
	/// num is the current dialog index and the stt of the item whose help may show; num_tick is the
	/// next checklist tick and grows only on even num.
	/// </summary>
	int num, num_tick;

	// Use this for initialization
	void Start ()
	{
		ins = this;
		StartCoroutine(_NhanVatNoi());
	}

	public void StartGame()
	{
		StartCoroutine(_startGame());
	}

    public void ShowDialog()
    {
        StartCoroutine(_showDialog());
    }

    public void showPopup()
    {
        isActive = true;
        hideHelp();
        che_collider.SetActive(true);

    }

    public void complete()
    {
        StartCoroutine(_complete());
    }

    public void checkDone(bool val)
    {
        StartCoroutine(_checkDone(val));
    }

    public void callHelp(int stt, bool val)
    {
        // Only the item whose stt equals num affects help: a drag start (val false) hides it and a
        // drop (val true) shows it. With num 2, dragging the item with stt 3 changes nothing.
        if(stt == num && !isActive)
            helpAction.SetActive(!val);
    }

    public void hideHelp()
    {
        helpAction.SetActive(false);
    }

    IEnumerator _NhanVatNoi()
	{
		GetComponent<AudioSource>().Play();
		nv.state.SetAnimation(0, "NOICHUYEN", true);
		// Waiting the clip length makes the talk animation end with the voice.
		yield return new WaitForSeconds(GetComponent<AudioSource>().clip.length);
        nv.state.SetAnimation(0, "dung1", true);
        GetComponent<AudioSource>().Stop();
        Lv5_Popup_List.ins.ShowPopup();
	}

    IEnumerator _startGame()
    {
        yield return new WaitForSeconds(0.3f);
        ShowDialog();
    }

    IEnumerator _showDialog()
    {
        AudioManager.ins.PlayMusic("ui", 4);
        iTween.ScaleTo(dialog, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.5f, "easetype", iTween.EaseType.spring));
        yield return new WaitForSeconds(0.5f);
        item_dialog[num].SetActive(true);
        // Alpha is tweened to 1.
        iTween.ColorTo(item_dialog[num], iTween.Hash("a", 1f, "time", 0.5f));
        yield return new WaitForSeconds(0.5f);
        che_collider.SetActive(false);
        va_cham_vat_pham.GetComponent<Collider2D>().enabled = true;
        // Clearing isActive lets callHelp show hints again for the new item.
        isActive = false;
    }

    IEnumerator _checkDone(bool val)
    {
        AudioManager.ins.PlayMusic("ui", 5);
        iTween.ScaleTo(dialog, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
        yield return new WaitForSeconds(0.5f);
        // Only even num from 0 to 8 tick the checklist, so at most five ticks; num 4 ticks tick[2]
        // if all earlier evens ticked.
        if(num == 0 || num == 2 || num == 4 || num == 6 || num == 8)
        {
            bg_popup.SetActive(true);
            // listObj slides to x 0 and later back to x 7; only x changes.
            iTween.MoveTo(listObj, iTween.Hash("x", 0, "time", 0.5f, "easetype", iTween.EaseType.spring));
            yield return new WaitForSeconds(0.2f);
            // am thanh item ban hien
            AudioManager.ins.PlayMusic("ui", 1);
            yield return new WaitForSeconds(0.3f);
            AudioManager.ins.PlaySingle("effect", 2, false);
            tick[num_tick].SetActive(true);
            AudioManager.ins.PlaySingle("done", 0, false);
            // hien particle
            GM_Particle.ins.showParticle(2, tick[num_tick].transform);
            yield return new WaitForSeconds(1f);
            iTween.MoveTo(listObj, iTween.Hash("x", 7f, "time", 0.5f, "easetype", iTween.EaseType.spring));
            AudioManager.ins.PlayMusic("ui", 1);
            yield return new WaitForSeconds(0.3f);
            bg_popup.SetActive(false);
            num_tick++;
        }
        // val false moves on to the next item; val true comes from Lv5_VaChamTui after its count
        // reaches 9 and ends the level.
        if (!val)
        {
            che_collider.SetActive(false);
            item_dialog[num].SetActive(false);
            yield return new WaitForSeconds(0.5f);
            // num grows before _showDialog reads item_dialog[num], so the next dialog entry is
            // shown.
            num++;
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(_showDialog());
        }
        else
        {
            GM_Complete_Level.ins.Complete();
        }
    }

    /// <summary>
    /// A separate ending that hides help and closes the dialog without the checklist step.
    /// </summary>
    IEnumerator _complete()
    {
        hideHelp();
        iTween.ScaleTo(dialog, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
        yield return new WaitForSeconds(0.5f);
        GM_Complete_Level.ins.Complete();
    }
}
