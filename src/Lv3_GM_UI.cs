/*
 * Handles picking an outfit piece in level 3. Move records the category index t and the choice stt
 * through LoadType, then spawns a copy of that choice's prefab at the clicked position and tweens
 * it onto the slot's position over 0.3 s. After the same 0.3 s, _endMove shows only the chosen
 * item in that category, spawns the category's particle and starts the character's reaction. The
 * fields t, stt, cur_Item and obj carry state from Move to _endMove. isAction stays false in
 * between, and Lv3_Item checks it, so a second click cannot overwrite that state mid-flight.
 */
using UnityEngine;
using System.Collections;

public class Lv3_GM_UI : MonoBehaviour {
	public GameObject nhan_vat;
	public GameObject bt_done;
	public GameObject[] particle;
	public GameObject[] tick_done;
	public static Lv3_GM_UI ins;
	public Lv3_GM_Item[] gmItem;
	/// <summary>
	/// Read by Lv3_Item to ignore clicks while a piece is still flying; cleared in Move and set
	/// back at the end of _endMove.
	/// </summary>
	public bool isAction = true;
	GameObject old_Item, cur_Item;
	string cur_prefeb;
	/// <summary>
	/// Last chosen index for each of five categories, so a type cast to int must be below 5.
	/// </summary>
	int[] oldStt = new int[5];
	bool[] isDone = new bool[5];
	GameObject item;
	GameObject obj;
	Vector3 move_pos;
	Animator anim;
	bool isAnimation;
	int nv;
	int stt;
	int t;

	void Start () {
		ins = this;
		anim = nhan_vat.GetComponent<Animator>();
	}

	public void Move(LV3_TYPE type, Vector3 position, int k){
		isAction = false;
		LoadType (type, k);
		tick_done [t].SetActive (true);
		// The position is set on the loaded prefab before Instantiate, so the copy appears where
		// the button was clicked.
		item = Resources.Load ("Lv_3/" + cur_prefeb) as GameObject;
		item.transform.position = position;
		obj = Instantiate (item);
		iTween.MoveTo (obj, iTween.Hash ("position", move_pos, "time", 0.3f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (obj, iTween.Hash ("scale", new Vector3 (1, 1, 1), "time", 0.3f));
		Destroy (obj, 0.3f);
		Invoke ("_endMove", 0.3f);
	}

	void _endMove(){
		AudioManager.ins.PlayMusic ("done", 0);
		StartCoroutine (_nvCuoi());
		// Every item in the category is switched off first and only cur_Item is switched back on,
		// so exactly one choice shows even when the same item is picked twice.
		for (int i = 0; i < gmItem[t].item.Length; i++) {
			gmItem[t].item[i].SetActive (false);
			// For GIAY the set in gmItem[4] is switched with the same index, so gmItem[4] needs at
			// least as many items as the GIAY set.
			if (t == (int)LV3_TYPE.GIAY) {
				gmItem [4].item [i].SetActive (false);
			}
		}
		cur_Item.SetActive (true);
		if (t == (int)LV3_TYPE.GIAY) {
			gmItem [4].item [stt].SetActive (true);
		}
		particle [t].transform.position = gmItem [t].transform.position;
		GameObject part = Instantiate (particle [t]);
		Destroy (part, 1);
		Destroy (obj);
		isAction = true;
	}

	public void checkDone(){
		if (!isDone [t]) {
			isDone [t] = true;
			tick_done [t].SetActive (true);
		}
	}

	void LoadType(LV3_TYPE type, int k){
		// Fills the shared fields that _endMove reads; e.g. type cast to 2 and k 3 selects
		// gmItem[2].item[3], its prefab name and its position as the flight target.
		stt = k;
		t = (int)type;
		old_Item = gmItem [t].item [oldStt [t]];
		cur_Item = gmItem [t].item [stt];
		move_pos = cur_Item.transform.position;
		cur_prefeb = gmItem [t].prefab [stt];
		oldStt [t] = stt;
	}

	IEnumerator _nvCuoi(){
		// isAnimation keeps a second pick during the reaction from restarting it; the wait uses
		// the first clip in the controller as the reaction length before returning to "dung".
		if (!isAnimation) {
			isAnimation = true;
			nhan_vat.GetComponent<Animator> ().SetTrigger ("cuoi");
			AudioManager.ins.KhenDepAction (true);
			RuntimeAnimatorController ac = anim.runtimeAnimatorController;
			float time = ac.animationClips [0].length;
			yield return new WaitForSeconds (time);
			nhan_vat.GetComponent<Animator> ().SetTrigger ("dung");
			isAnimation = false;
		}
	}
}
