/*
 * Drives the level 3 item-choice panels. showUI(stt) opens panel stt and shrinks the character
 * first if it is large. It then slides objUI aside, brings Obj_Item[stt] to local x 0 and moves
 * its ScrollSnap two screens forward and two back. ButtonDone(k) hides the done button and, the
 * first time for k, reports the task to Lv3_GM_Game and dims Icon[k]. Both ButtonDone and showIcon
 * end in _hideUI, which slides the panel and objUI back and reopens showUI.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class Lv3_UI : MonoBehaviour {
	public GameObject objUI;
	public GameObject tick_done;
	public GameObject[] UI_Scroll;
	public GameObject[] Obj_Item;
	public RawImage[] Icon;
	public GameObject[] ButonDone;
	public GameObject nhan_vat;
	public Transform trans_nv;
	public bool isNhanvatNho;
	public static Lv3_UI ins;
	/// <summary>
	/// One flag per panel, so k passed to ButtonDone must be 0 to 3, and each panel counts toward
	/// checkDone only once.
	/// </summary>
	bool[] isComplete = new bool[4];
	/// <summary>
	/// isActive blocks opening another panel until _hideUI has finished.
	/// </summary>
	bool isActive, isOne;
	int cur;

	void Start () {
		ins = this;
	}

	/// <summary>
	/// cur changes only when a panel opens, so _hideUI slides out the panel that is shown.
	/// </summary>
	public void showUI(int stt){
		// A call while a panel is open or closing is ignored, not queued.
		if (!isActive) {
			cur = stt;
			isActive = true;
			StartCoroutine (_showUI (stt));
		}
	}

	public void showIcon(){
		StartCoroutine (_hideUI (false));
	}

	public void ButtonDone(int k){
		// The done button is hidden every time, but the count and icon dimming happen only on the
		// first completion of that panel.
		ButonDone [k].SetActive (false);
		if (!isComplete [k]) {
			Lv3_GM_Game.ins.checkDone ();
			isComplete [k] = true;
			Color a = Icon [k].color;
			a.a = 0.6f;
			Icon [k].color = a;
		}
		StartCoroutine(_hideUI(false));
	}

	IEnumerator _showUI(int stt){
		// Shrinking the character here clears isNhanvatTo on the comb popup so it will enlarge the
		// character later, and marks the other panels so they skip their own shrink.
		if (!isNhanvatNho) {
			isNhanvatNho = true;
			Lv3_PopupChaiLuoc.ins.isNhanvatTo = false;
			Lv3_Popup_XepTui.ins.isNhanvatNho = true;
			Lv3_Button_XitNuocHoa.ins.isNhanvatNho = true;
			AudioManager.ins.PlayMusic ("ui", 5);
			iTween.MoveTo (nhan_vat, iTween.Hash ("position", trans_nv.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo (nhan_vat, iTween.Hash ("scale", trans_nv.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.5f);
		}
		AudioManager.ins.PlayMusic ("ui", 1);
		iTween.MoveTo (objUI, iTween.Hash ("x", 204f, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
		// Waits only 0.2 s of objUI's 0.5 s slide, so the item panel starts entering while objUI
		// is still moving.
		yield return new WaitForSeconds (0.2f);
		AudioManager.ins.PlayMusic ("ui", 1);
		iTween.MoveTo(Obj_Item[stt], iTween.Hash("x", 0, "time", 0.3f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
		yield return new WaitForSeconds (0.4f);
		AudioManager.ins.PlaySingle ("ui", 1, true);
		UI_Scroll [stt].GetComponent<ScrollSnap> ().NextScreen ();
		yield return new WaitForSeconds (0.1f);
		UI_Scroll [stt].GetComponent<ScrollSnap> ().NextScreen ();
		yield return new WaitForSeconds (0.5f);
		UI_Scroll [stt].GetComponent<ScrollSnap> ().PreviousScreen ();
		yield return new WaitForSeconds (0.1f);
		UI_Scroll [stt].GetComponent<ScrollSnap> ().PreviousScreen ();
	}

	IEnumerator _hideUI(bool val){
		AudioManager.ins.PlayMusic ("ui", 1);
		// Uses cur, not a parameter, so the panel that slides out to local x -204 is the one that
		// was last opened.
		iTween.MoveTo(Obj_Item[cur], iTween.Hash("x", -204f, "time", 0.3f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds (0.2f);
		AudioManager.ins.PlayMusic ("ui", 1);
		iTween.MoveTo (objUI, iTween.Hash ("x", 0, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
		yield return new WaitForSeconds (0.2f);
		// isActive is cleared only after both slides start and 0.4 s pass, which is when showUI
		// accepts a new panel.
		isActive = false;
		if (val) {
			tick_done.SetActive (true);
		}
	}
}
