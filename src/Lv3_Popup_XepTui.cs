/*
 * Runs the bag-packing popup in level 3. showPopup slides objUI aside and starts the character's
 * next line, whose end calls ShowObj. ShowObj shrinks the character if needed, removes item_list
 * and pops the popup in. It reveals the items 0.4 s apart, then makes them draggable and turns on
 * the bag's collision object. After five items arrive, Lv3_VaChamTuiDo calls Complete. Complete
 * closes and lowers the bag, plays the finish effects, shrinks the popup, shows tui_xach and
 * slides objUI back.
 */
using UnityEngine;
using System.Collections;

public class Lv3_Popup_XepTui : MonoBehaviour {
	public GameObject tui_xach;
	public GameObject objUI;
	public GameObject popup_NV;
	public GameObject item_list;
	public GameObject bg_popup;
	public GameObject va_cham_tui_do;
	public GameObject[] item;
	public GameObject tui_do_mo;
	public Sprite sp_tui_dong;
	public GameObject anh_sang;
	public GameObject nhan_vat;
	public Transform trans_nv;
	/// <summary>
	/// Set when this popup shrinks the character; Lv3_PopupChaiLuoc clears it when it enlarges the
	/// character again.
	/// </summary>
	public bool isNhanvatNho;
	public static Lv3_Popup_XepTui ins;
	bool isAction;

	void Start () {
		ins = this;
	}

	public void showPopup(){
		StartCoroutine (_showPopup ());
	}

	public void ShowObj(){
		StartCoroutine (_showObj ());
	}

	public void Complete(){
		StartCoroutine (_Complete ());
	}

	IEnumerator _showPopup(){
		AudioManager.ins.PlayMusic ("ui", 1);
		iTween.MoveTo (objUI, iTween.Hash ("x", 204f, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds (0.5f);
		Lv3_NhanVat.ins.NhanVatNoi ();
	}

	IEnumerator _showObj(){
		// isAction is never cleared, so the popup opens only once and item_list is destroyed once.
		if (!isAction) {
			// The shrink and its flags run only if the character is not already small, so the move
			// to trans_nv is not repeated.
			if (!isNhanvatNho) {
				isNhanvatNho = true;
				Lv3_PopupChaiLuoc.ins.isNhanvatTo = false;
				Lv3_UI.ins.isNhanvatNho = true;
				Lv3_Button_XitNuocHoa.ins.isNhanvatNho = true;
				AudioManager.ins.PlayMusic ("ui", 5);
				iTween.MoveTo (nhan_vat, iTween.Hash ("position", trans_nv.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
				iTween.ScaleTo (nhan_vat, iTween.Hash ("scale", trans_nv.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
				yield return new WaitForSeconds (0.5f);
			}
			isAction = true;
			Destroy (item_list.gameObject);
			AudioManager.ins.PlayMusic ("ui", 4);
			bg_popup.SetActive (true);
			iTween.ScaleTo (gameObject, iTween.Hash ("scale", new Vector3 (1, 1, 1), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
			yield return new WaitForSeconds (0.5f);
			// Items appear one at a time with a sound each; e.g. five items take 2 s before any
			// becomes draggable.
			for (int i = 0; i < item.Length; i++) {
				AudioManager.ins.PlaySingle ("ui", 3, false);
				item [i].SetActive (true);
				yield return new WaitForSeconds (0.4f);
			}
			for (int i = 0; i < item.Length; i++) {
				item [i].GetComponent<Animation> ().Play ();
				item [i].GetComponent<Collider2D> ().enabled = true;
				item [i].GetComponent<Lv3_KeoDoVat> ().enabled = true;
			}
			// The kinematic Rigidbody2D lets the bag's 2D trigger receive OnTriggerEnter2D from
			// the dragged items without being moved by physics. It is added only now, so nothing
			// enters the bag before the items are interactive.
			va_cham_tui_do.AddComponent<Rigidbody2D> ().isKinematic = true;
			va_cham_tui_do.GetComponent<Collider2D> ().enabled = true;
		}
	}

	IEnumerator _Complete(){
		// Swapping in the closed-bag sprite and lowering it to local y -0.78 shows the bag
		// shutting before the light effect.
		tui_do_mo.GetComponent<SpriteRenderer> ().sprite = sp_tui_dong;
		iTween.MoveTo (tui_do_mo, iTween.Hash ("y", -0.78f, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds (0.5f);
		anh_sang.SetActive (true);
		yield return new WaitForSeconds (2);
		AudioManager.ins.PlaySingle ("done", 0, false);
		AudioManager.ins.HoanThanhAction ();
		anh_sang.SetActive (false);
		AudioManager.ins.PlayMusic ("ui", 5);
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", new Vector3 (0, 0, 0), "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		tui_xach.SetActive (true);
		bg_popup.SetActive (false);
		AudioManager.ins.PlayMusic ("ui", 1);
		iTween.MoveTo (objUI, iTween.Hash ("x", 0, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds (0.5f);
	}
}
