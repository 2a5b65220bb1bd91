/*
 * When an object tagged "lv2_bot_my" enters this trigger, a coroutine carries it to a tilted pose
 * over the bowl and moves bot_my_day to one of two targets. It then crossfades sprites while
 * particles play, returns the object to its start, and tells Lv2_GM_Action to run actionDapTrung.
 * The private counter num picks the branch: the first run (num 0) uses trans_bot_my and fades
 * bot_my_voi in, and later runs use trans_bot_voi and fade bot_my_voi out. Neither collider is
 * re-enabled by this component.
 */
using System.Collections;
using UnityEngine;

public class Lv2_VaChamBotMy : MonoBehaviour
{
	public GameObject bot_my_day;

	public GameObject bot_my_voi;

	public GameObject bot_my_trong_bat;

	public Transform trans_bat_bot_my_origin;

	public Transform trans_bat_bot_my;

	public Transform trans_bot_my;

	public Transform trans_bot_voi;

	public GameObject particle_botmy;

	/// <summary>
	/// Number of finished runs; only the value 0 selects the first-run branches, and it is
	/// incremented at the very end of each run.
	/// </summary>
	private int num;

	private void Start()
	{
	}

	private void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.tag == "lv2_bot_my")
		{
			StartCoroutine(_DoBotMy(col.gameObject));
		}
	}

	private IEnumerator _DoBotMy(GameObject col)
	{
		// Turning off both colliders first keeps a second trigger from starting a parallel
		// coroutine on the same object mid-animation.
		GetComponent<Collider2D>().enabled = false;
		col.GetComponent<Collider2D>().enabled = false;
		col.GetComponent<Lv2_KeoObj>().hideHelp();
		col.GetComponent<Lv2_KeoObj>().enabled = false;
		iTween.MoveTo(col, iTween.Hash("position", trans_bat_bot_my.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(col, iTween.Hash("rotation", new Vector3(0f, 0f, 37f), "time", 0.5f, "easetype", iTween.EaseType.linear));
		// Each wait matches the length of the tween just started, so the next step begins only
		// once that motion has finished.
		yield return new WaitForSeconds(0.5f);
		if (num == 0)
		{
			iTween.MoveTo(bot_my_day, iTween.Hash("position", trans_bot_my.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
		}
		else
		{
			iTween.MoveTo(bot_my_day, iTween.Hash("position", trans_bot_voi.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
		}
		yield return new WaitForSeconds(0.3f);
		col.GetComponent<Animator>().enabled = true;
		if (num == 0)
		{
			iTween.ColorTo(bot_my_day, iTween.Hash("a", 0f, "time", 3f));
			iTween.ColorTo(bot_my_voi, iTween.Hash("a", 1f, "time", 3f));
		}
		else
		{
			iTween.ColorTo(bot_my_voi, iTween.Hash("a", 0f, "time", 3f));
		}
		iTween.ColorTo(bot_my_trong_bat, iTween.Hash("a", 1f, "time", 3f));
		particle_botmy.SetActive(true);
		yield return new WaitForSeconds(3f);
		AudioManager.ins.PlaySingle("done", 0);
		GM_Particle.ins.showParticle(0, bot_my_trong_bat.transform);
		particle_botmy.SetActive(false);
		col.GetComponent<Animator>().enabled = false;
		iTween.MoveTo(col, iTween.Hash("position", trans_bat_bot_my_origin.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(col, iTween.Hash("rotation", new Vector3(0f, 0f, 0f), "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		// Incrementing after the return tween means any run that enters before this point still
		// sees num 0.
		num++;
		Lv2_GM_Action.ins.actionDapTrung();
	}
}
