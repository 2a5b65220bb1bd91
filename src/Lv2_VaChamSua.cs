/*
 * Pours a container into the bowl. The inspector-set tag field decides which object triggers it
 * and what follows, so one component serves several ingredients. The lid is lifted and slid away,
 * the container tilts to 106°, and it pours for 3 s. The container then swings back in two steps
 * and the lid returns to trans_nap. Only with "lv2_sua" are the bowl sprites crossfaded and
 * actionVanila requested. "lv2_dau_oliu" leads to actionKhuayBot, and any other tag leads to no
 * next action.
 */
using System.Collections;
using UnityEngine;

public class Lv2_VaChamSua : MonoBehaviour
{
	public GameObject bot_my_trong_bat;

	public GameObject hon_hop_sua;

	public GameObject long_do_trung;

	public GameObject nap_binh_sua;

	public GameObject particle_do_sua;

	public Transform trans_origin;

	public Transform trans_move;

	public Transform trans_nap;

	/// <summary>
	/// This public field hides the inherited Component.tag, so inside this class tag means this
	/// string, not the GameObject's tag.
	/// </summary>
	public string tag = "lv2_sua";

	private void Start()
	{
	}

	private void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.tag == tag)
		{
			StartCoroutine(_DoSua(col.gameObject));
		}
	}

	private IEnumerator _DoSua(GameObject col)
	{
		GetComponent<Collider2D>().enabled = false;
		col.GetComponent<Collider2D>().enabled = false;
		col.GetComponent<Lv2_KeoSubVatPham>().hideHelp();
		col.GetComponent<Lv2_KeoSubVatPham>().enabled = false;
		iTween.MoveTo(col, iTween.Hash("position", trans_move.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		// Both lid moves are in local space: first up to y 0.74, then sideways to x 2, after which
		// the lid is hidden.
		iTween.MoveTo(nap_binh_sua, iTween.Hash("y", 0.74f, "time", 0.2f, "easetype", iTween.EaseType.linear, "islocal", true));
		AudioManager.ins.PlayMusic("ui", 1);
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(nap_binh_sua, iTween.Hash("x", 2f, "time", 0.3f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds(0.3f);
		nap_binh_sua.SetActive(false);
		iTween.RotateTo(col, iTween.Hash("rotation", new Vector3(0f, 0f, 106f), "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		col.GetComponent<Animator>().enabled = true;
		particle_do_sua.SetActive(true);
		if (tag == "lv2_sua")
		{
			iTween.ColorTo(bot_my_trong_bat, iTween.Hash("a", 0f, "time", 3f));
			iTween.ColorTo(hon_hop_sua, iTween.Hash("a", 1f, "time", 3f));
			iTween.ColorTo(long_do_trung, iTween.Hash("a", 0f, "time", 3f));
		}
		yield return new WaitForSeconds(3f);
		AudioManager.ins.PlaySingle("done", 0);
		particle_do_sua.SetActive(false);
		col.GetComponent<Animator>().enabled = false;
		// The container first un-tilts back at trans_move, then goes home, so it does not sweep
		// through the bowl while rotating.
		iTween.MoveTo(col, iTween.Hash("position", trans_move.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(col, iTween.Hash("rotation", new Vector3(0f, 0f, 0f), "time", 0.3f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.3f);
		iTween.MoveTo(col, iTween.Hash("position", trans_origin.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
		AudioManager.ins.PlayMusic("ui", 1);
		yield return new WaitForSeconds(0.4f);
		// Draw order is restored only after the 0.4 s wait has let the 0.3 s return move finish.
		col.GetComponent<Lv2_KeoSubVatPham>().setOrder();
		nap_binh_sua.SetActive(true);
		iTween.MoveTo(nap_binh_sua, iTween.Hash("position", trans_nap.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		AudioManager.ins.PlayMusic("ui", 1);
		yield return new WaitForSeconds(0.3f);
		// Checked only after the whole animation, so the tag chooses the next step without
		// affecting the pour.
		if (tag == "lv2_sua")
		{
			Lv2_GM_Action.ins.actionVanila();
		}
		else if (tag == "lv2_dau_oliu")
		{
			Lv2_GM_Action.ins.actionKhuayBot();
		}
	}
}
