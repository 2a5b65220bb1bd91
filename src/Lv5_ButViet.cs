/*
 * A pen that signs each slot when clicked. The coroutine steps through the slots by num: it moves
 * the pen to the start point and sets isActive so that FixedUpdate grows that slot's fill image.
 * It then slides the pen to the end point and swaps the fill image for the finished signature.
 * After all slots, the pen returns and Lv5_Popup_List.Complete is called. FixedUpdate reads num
 * too, so num advances only after the pen move and fill for that slot are over.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Lv5_ButViet : ButtonOver
{
    public GameObject helpItem;
    public Animator animator_but;
    public GameObject[] chu_ky_done;
    public Image[] cur_image;
    public Transform trans_but;
    public Transform[] trans_start, trans_move;
	/// <summary>
	/// Index of the current slot, shared by the coroutine and FixedUpdate; it is incremented at the
	/// end of each loop pass.
	/// </summary>
	int num;
	bool isActive;
    /// <summary>
    /// The fill grows 0.013 per physics step; at Unity's default 0.02 s timestep, reaching 1 takes
    /// about 77 steps, or 1.54 s, close to the 1.5 s pen move.
    /// </summary>
    float fill_step = 0.013f;
    float cur_time = 1.5f;
    // Use this for initialization
    void Start()
    {

    }
    public override void Click()
    {
        helpItem.SetActive(false);
        Viet();
    }

    void Viet()
    {
		StartCoroutine(_viet());
    }

	void FixedUpdate()
	{
		if(isActive)
		{
			// Once the fill reaches 1, isActive is cleared so the image stops growing.
			if (cur_image[num].fillAmount < 1f)
	        {
	            cur_image[num].fillAmount += fill_step;
	        }
	        else
	        {
	            isActive = false;
	        }
		}
	}

	IEnumerator _viet()
    {
        // The loop count comes from trans_start.Length while indexing uses num, so trans_move,
        // chu_ky_done and cur_image need at least as many entries.
        for(int i = 0; i < trans_start.Length; i++)
        {
            iTween.MoveTo(gameObject, iTween.Hash("position", trans_start[num].position, "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
            yield return new WaitForSeconds(0.5f);
			// bat dau ve
			isActive = true;
            animator_but.enabled = true;
            AudioManager.ins.PlaySingleLoop("effect", 1);
            // Only x is tweened, so the pen keeps its height while writing across the line.
            iTween.MoveTo(gameObject, iTween.Hash("x", trans_move[num].position.x, "time", cur_time, "easetype", iTween.EaseType.easeInSine));
            yield return new WaitForSeconds(cur_time);
            AudioManager.ins.StopSingle("effect", 1);
            animator_but.enabled = false;
            chu_ky_done[num].SetActive(true);
            cur_image[num].gameObject.SetActive(false);
            AudioManager.ins.PlaySingle("done", 0, false);
            // hien particle
            GM_Particle.ins.showParticle(1, chu_ky_done[num].transform);
            yield return new WaitForSeconds(0.5f);
            num++;
        }
        yield return new WaitForSeconds(1f);
        iTween.MoveTo(gameObject, iTween.Hash("position", trans_but.position, "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
        yield return new WaitForSeconds(0.5f);
        Lv5_Popup_List.ins.Complete();
    }

	IEnumerator _EndButViet()
    {
        yield return new WaitForSeconds(0.3f);
    }

}
