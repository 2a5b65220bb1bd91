/*
 * Runs the perfume spray. Start sets the static ins, and XitNuocHoa ignores calls while isAction
 * shows a spray in progress. The coroutine slides objUI out to x 204. On the first use it moves
 * and scales the character to trans_nv and sets its small-character flags in Lv3_PopupChaiLuoc,
 * Lv3_UI and Lv3_Popup_XepTui. The bottle then flies in from the button and sprays for 4 s. Only
 * the first spray reports checkDone and dims the icon to alpha 0.6. Finally the bottle drops away
 * and objUI slides back.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Lv3_Button_XitNuocHoa : MonoBehaviour
{
	public GameObject item_list;

	public RawImage icon;

	public GameObject binh_nuoc_hoa;

	public GameObject particle_nuoc_hoa;

	public Transform trans_move;

	public GameObject nhan_vat;

	public Transform trans_nv;

	public GameObject objUI;

	public bool isNhanvatNho;

	public static Lv3_Button_XitNuocHoa ins;

	private bool isAction;

	/// <summary>
	/// Set after the first spray, so checkDone and the icon dimming happen at most once per
	/// instance.
	/// </summary>
	private bool isOne;

	private void Start()
	{
		ins = this;
	}

	public void XitNuocHoa()
	{
		if (!isAction)
		{
			StartCoroutine(_XitNuocHoa());
		}
	}

	private IEnumerator _XitNuocHoa()
	{
		isAction = true;
		// The bottle restarts from the button's position on every spray.
		binh_nuoc_hoa.transform.position = transform.position;
		AudioManager.ins.PlayMusic("ui", 1);
		iTween.MoveTo(objUI, iTween.Hash("x", 204f, "time", 0.3f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds(0.3f);
		// Once isNhanvatNho is true, later sprays skip the character move and its 0.5 s wait.
		if (!isNhanvatNho)
		{
			isNhanvatNho = true;
			Lv3_PopupChaiLuoc.ins.isNhanvatTo = false;
			Lv3_UI.ins.isNhanvatNho = true;
			Lv3_Popup_XepTui.ins.isNhanvatNho = true;
			iTween.MoveTo(nhan_vat, iTween.Hash("position", trans_nv.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(nhan_vat, iTween.Hash("scale", trans_nv.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.5f);
		}
		binh_nuoc_hoa.SetActive(true);
		AudioManager.ins.PlayMusic("ui", 1);
		iTween.MoveTo(binh_nuoc_hoa, iTween.Hash("position", trans_move.position, "time", 0.7f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.7f);
		binh_nuoc_hoa.GetComponent<Animator>().enabled = true;
		particle_nuoc_hoa.SetActive(true);
		yield return new WaitForSeconds(4f);
		// Counts toward the six tasks in Lv3_GM_Game on the first spray only.
		if (!isOne) Lv3_GM_Game.ins.checkDone();
		binh_nuoc_hoa.GetComponent<Animator>().enabled = false;
		particle_nuoc_hoa.SetActive(false);
		AudioManager.ins.PlayMusic("ui", 1);
		if (!isOne)
		{
			isOne = true;
			Color color = icon.color;
			color.a = 0.6f;
			icon.color = color;
		}
		iTween.MoveTo(binh_nuoc_hoa, iTween.Hash("y", -5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		AudioManager.ins.PlayMusic("ui", 1);
		iTween.MoveTo(objUI, iTween.Hash("x", 0, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
		yield return new WaitForSeconds(0.5f);
		// Cleared only after the return tweens, which lets XitNuocHoa start a new spray.
		isAction = false;
	}
}
