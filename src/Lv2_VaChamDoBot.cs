/*
 * Handles pouring the batter into the pan when a "lv2_do_bot" object enters the trigger. The
 * coroutine tilts the container to 58° and crossfades hon_hop_done out and hon_hop_move in. It
 * then sets isRun so that FixedUpdate fills the pan image bot_tren_chao while the container slides
 * to trans_end. When the fill reaches 1, FixedUpdate shows smoke and banh_chua_chinh and resets
 * the fill. After returning the container, the coroutine asks Lv2_GM_Action for actionLatBanh.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Lv2_VaChamDoBot : MonoBehaviour
{
	public Image bot_tren_chao;

	public GameObject banh_chua_chinh;

	public GameObject hon_hop_done;

	public GameObject hon_hop_move;

	public GameObject particle_rot;

	public GameObject particle_khoi;

	public Transform trans_origin;

	public Transform trans_move;

	public Transform trans_end;

	private bool isRun;

	private void Start()
	{
	}

	private void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.tag == "lv2_do_bot")
		{
			StartCoroutine(_DoBot(col.gameObject));
		}
	}

	private void FixedUpdate()
	{
		if (isRun)
		{
			// At a 0.02 s fixed step, about 159 steps (≈3.2 s) reach 1, close to the 3 s pour.
			bot_tren_chao.fillAmount += 0.0063f;
			if (bot_tren_chao.fillAmount >= 1f)
			{
				isRun = false;
				particle_khoi.SetActive(true);
				banh_chua_chinh.SetActive(true);
				// Resetting to 0 hides the fill image again once the cooked-cake object has taken
				// over.
				bot_tren_chao.fillAmount = 0f;
			}
		}
	}

	private IEnumerator _DoBot(GameObject col)
	{
		GetComponent<Collider2D>().enabled = false;
		col.GetComponent<Collider2D>().enabled = false;
		col.GetComponent<Lv2_KeoObj>().hideHelp();
		col.GetComponent<Lv2_KeoObj>().enabled = false;
		iTween.RotateTo(col.gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 58f), "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(col.gameObject, iTween.Hash("position", trans_move.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.ColorTo(hon_hop_done, iTween.Hash("a", 0f, "time", 0.5f));
		iTween.ColorTo(hon_hop_move, iTween.Hash("a", 1f, "time", 0.5f));
		yield return new WaitForSeconds(0.5f);
		particle_rot.SetActive(true);
		isRun = true;
		iTween.MoveTo(col.gameObject, iTween.Hash("position", trans_end.position, "time", 3f, "easetype", iTween.EaseType.linear));
		iTween.ColorTo(hon_hop_move, iTween.Hash("a", 0f, "time", 3f));
		yield return new WaitForSeconds(3f);
		AudioManager.ins.PlaySingle("done", 0);
		GM_Particle.ins.showParticle(0, transform);
		particle_rot.SetActive(false);
		iTween.RotateTo(col.gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 0f), "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(col.gameObject, iTween.Hash("position", trans_origin.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		// Waits 2.5 s, longer than the 0.5 s return tween, before triggering the next step.
		yield return new WaitForSeconds(2.5f);
		Lv2_GM_Action.ins.actionLatBanh();
	}
}
