/*
 * Runs the comb popup that changes the hairstyle. ShowObj first restores the character to its
 * large pose if another panel shrank it. It then slides objUI aside, pops the popup in and enables
 * its choice items. actiocChaiToc(stt) closes the popup and spawns a comb for 4 s while the
 * current hair fades out and the chosen one fades in. It then plays completion feedback, slides
 * objUI back and dims the icon. isAction blocks reopening until that sequence ends.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Lv3_PopupChaiLuoc : MonoBehaviour {
	public RawImage icon;
	public GameObject bg_popup;
	public GameObject particle_done;
	public GameObject cai_luoc;
	public GameObject[] item;
	public GameObject[] toc;
	public Transform trans_cai_luoc;
	public GameObject nhan_vat;
	public Transform trans_nv;
	public GameObject objUI;
	public static Lv3_PopupChaiLuoc ins;
	/// <summary>
	/// isAction is set when the popup opens and cleared only at the very end of _ChaiToc; isDone
	/// makes the task count once.
	/// </summary>
	bool isAction, isDone;
	/// <summary>
	/// Index of the visible hair; starting at 0 means toc[0] is taken as shown at the start.
	/// </summary>
	int cur;
	/// <summary>
	/// Shared with Lv3_UI, Lv3_Popup_XepTui and Lv3_Button_XitNuocHoa, which clear it when they
	/// shrink the character, so this popup knows to enlarge it again.
	/// </summary>
	public bool isNhanvatTo = true;

	void Start () {
		ins = this;
	}

	public void actiocChaiToc(int stt){
		StartCoroutine (_ChaiToc (stt));
	}

	public void ShowObj(){
		StartCoroutine (_showObj ());
	}

	IEnumerator _showObj(){
		if (!isAction) {
			isAction = true;
			// This popup shows the character large, so the other panels' isNhanvatNho flags are
			// cleared and they will shrink it again next time.
			if (!isNhanvatTo) {
				isNhanvatTo = true;
				Lv3_UI.ins.isNhanvatNho = false;
				Lv3_Button_XitNuocHoa.ins.isNhanvatNho = false;
				Lv3_Popup_XepTui.ins.isNhanvatNho = false;
				AudioManager.ins.PlayMusic ("ui", 4);
				iTween.MoveTo (nhan_vat, iTween.Hash ("position", trans_nv.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
				iTween.ScaleTo (nhan_vat, iTween.Hash ("scale", trans_nv.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
				yield return new WaitForSeconds (0.5f);
			}
			AudioManager.ins.PlayMusic ("ui", 1);
			// Slides objUI to local x 204, the same offset the other panels use when they open.
			iTween.MoveTo (objUI, iTween.Hash ("x", 204f, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (0.5f);
			AudioManager.ins.PlayMusic ("ui", 4);
			bg_popup.SetActive (true);
			iTween.ScaleTo (gameObject, iTween.Hash ("scale", new Vector3 (1, 1, 1), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
			yield return new WaitForSeconds (0.5f);
			// Choices only become clickable after the 0.5 s bounce-in, so none can be picked while
			// the popup is still scaling.
			for (int i = 0; i < item.Length; i++) {
				item [i].GetComponent<Animation> ().Play ();
				item [i].GetComponent<Collider2D> ().enabled = true;
			}
		}
	}

	IEnumerator _ChaiToc(int stt){
		// Choices are frozen first so a second pick cannot start another comb while this one runs.
		for (int i = 0; i < item.Length; i++) {
			item [i].GetComponent<Animation> ().Stop ();
			item [i].GetComponent<Collider2D> ().enabled = false;
		}
		AudioManager.ins.PlayMusic ("ui", 5);
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", new Vector3 (0, 0, 0), "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		bg_popup.SetActive (false);
		cai_luoc.transform.position = trans_cai_luoc.position;
		GameObject obj = Instantiate (cai_luoc);
		// Picking the hair already shown skips the fade; e.g. cur 0 and stt 2 fades toc[0] to
		// alpha 0 and toc[2] to 1 over 4 s, and cur becomes 2.
		if (cur != stt) {
			iTween.ColorTo(toc[cur], iTween.Hash("a", 0f, "time", 4f));
			iTween.ColorTo(toc[stt], iTween.Hash("a", 1f, "time", 4f));
			cur = stt;
		}
		// Matches the 4 s fade, so the comb is removed once the new hair is fully shown.
		yield return new WaitForSeconds (4);
		Destroy (obj);
		particle_done.SetActive (true);
		AudioManager.ins.PlaySingle ("done", 0, false);
		AudioManager.ins.HoanThanhAction ();
		AudioManager.ins.PlayMusic ("ui", 1);
		iTween.MoveTo (objUI, iTween.Hash ("x", 0, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
		yield return new WaitForSeconds (2);
		// Counts the task on the first comb only, and the icon is dimmed to 0.6 to show it was done.
		if (!isDone) {
			isDone = true;
			Lv3_GM_Game.ins.checkDone ();
		}
		Color color = icon.color;
		color.a = 0.6f;
		icon.color = color;
		particle_done.SetActive (false);
		isAction = false;
	}
}
