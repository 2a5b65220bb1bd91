/*
 * Runs the stirring step when a "lv2_khuay_bot" object enters. It moves the tool into the bowl and
 * starts three animators and a looping sound. Over 3.5 s it crossfades hon_hop_sua out and
 * hon_hop_done in, then stops the loop and restores the animators and draw order. Last, it drops
 * the tool, reports doneAction and actionDoBotRaChao, and slides the tool aside.
 */
using System.Collections;
using UnityEngine;

public class Lv2_VaChamKhuayBot : MonoBehaviour
{
	public GameObject hon_hop_sua;

	public GameObject hon_hop_done;

	public GameObject particle_bot;

	public Transform trans_move;

	private void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.tag == "lv2_khuay_bot")
		{
			StartCoroutine(_KhuayBot(col.gameObject));
		}
	}

	private IEnumerator _KhuayBot(GameObject col)
	{
		GetComponent<Collider2D>().enabled = false;
		col.GetComponent<Collider2D>().enabled = false;
		col.GetComponent<Lv2_KeoObj>().hideHelp();
		col.GetComponent<Lv2_KeoObj>().enabled = false;
		// Order 48 while stirring, so other sprites can draw over the tool; it goes back to 100
		// afterwards.
		col.GetComponent<Renderer>().sortingOrder = 48;
		iTween.MoveTo(col, iTween.Hash("position", trans_move.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		particle_bot.SetActive(true);
		hon_hop_sua.GetComponent<Animator>().enabled = true;
		hon_hop_done.GetComponent<Animator>().enabled = true;
		col.GetComponent<Animator>().enabled = true;
		iTween.ColorTo(hon_hop_sua, iTween.Hash("a", 0f, "time", 3.5f));
		iTween.ColorTo(hon_hop_done, iTween.Hash("a", 1f, "time", 3.5f));
		// Started and stopped with the same key and index ("effect", 2) so the loop ends exactly
		// when the 3.5 s crossfade does.
		AudioManager.ins.PlaySingleLoop("effect", 2);
		yield return new WaitForSeconds(3.5f);
		AudioManager.ins.StopSingle("effect", 2);
		AudioManager.ins.PlayMusic("done", 0);
		GM_Particle.ins.showParticle(0, transform);
		col.GetComponent<Renderer>().sortingOrder = 100;
		particle_bot.SetActive(false);
		hon_hop_done.GetComponent<Animator>().enabled = false;
		hon_hop_sua.GetComponent<Animator>().enabled = false;
		col.GetComponent<Animator>().enabled = false;
		iTween.MoveTo(col, iTween.Hash("y", -4f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		AudioManager.ins.PlayMusic("ui", 1);
		yield return new WaitForSeconds(0.5f);
		Lv2_NhanVat.ins.doneAction();
		Lv2_GM_Action.ins.actionDoBotRaChao();
		// This slide starts after the next action is requested and is not awaited, so both run at
		// the same time.
		iTween.MoveTo(col, iTween.Hash("x", 2.73f, "time", 0.5f, "easetype", iTween.EaseType.linear));
	}
}
