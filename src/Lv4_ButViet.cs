/*
 * A pen that writes signatures in level 4. A click hides the help and runs _viet, which visits
 * each trans_start point in turn. At each point FixedUpdate fills cur_image[num] while the pen
 * slides to trans_move's x over cur_time. Then the finished signature replaces the fill image with
 * a sound and particle. After the last one, the pen returns to trans_but and
 * Lv4_Popup_DangKy.AnhThe starts the photo step.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Lv4_ButViet : ButtonOver {
	public GameObject helpItem;
	public Animator animator_but;
	public GameObject[] chu_ky_done;
	public Image[] cur_image;
	public Transform trans_but;
	public Transform[] trans_start;
	public Transform[] trans_move;
	int num;
	bool isActive;
	/// <summary>
	/// At 0.013 per step a fill from 0 needs about 77 fixed steps, about 1.54 s at Unity's default
	/// 0.02 s timestep, close to the 1.5 s cur_time slide.
	/// </summary>
	float fill_step = 0.013f;
	float cur_time = 1.5f;

	void Start () {
	}

	public override void Click(){
		helpItem.SetActive (false);
		Viet ();
	}

	void Viet(){
		StartCoroutine (_viet ());
	}

	void FixedUpdate(){
		if (isActive) {
			// Filling stops by clearing isActive once fillAmount reaches 1, so the image is not
			// pushed past full.
			if (cur_image [num].fillAmount < 1) {
				cur_image [num].fillAmount += fill_step;
			} else {
				isActive = false;
			}
		}
	}

	IEnumerator _viet(){
		// The loop counts with i but indexes with num, which starts at 0 and rises once per pass.
		// cur_image, chu_ky_done and trans_move therefore need at least as many entries as
		// trans_start.
		for (int i = 0; i < trans_start.Length; i++) {
			iTween.MoveTo (gameObject, iTween.Hash ("position", trans_start [num].position, "time", 0.5f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.5f);
			// Setting isActive lets FixedUpdate begin the fill at the moment the pen starts moving
			// across.
			isActive = true;
			animator_but.enabled = true;
			AudioManager.ins.PlaySingleLoop ("effect", 1);
			iTween.MoveTo (gameObject, iTween.Hash ("x", trans_move [num].position.x, "time", cur_time, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (cur_time);
			AudioManager.ins.StopSingle ("effect", 1);
			animator_but.enabled = false;
			chu_ky_done [num].SetActive (true);
			cur_image [num].gameObject.SetActive (false);
			AudioManager.ins.PlaySingle ("done", 0, false);
			GM_Particle.ins.showParticle (2, chu_ky_done [num].transform);
			yield return new WaitForSeconds (0.5f);
			num++;
		}
		yield return new WaitForSeconds (1);
		iTween.MoveTo (gameObject, iTween.Hash ("position", trans_but.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		Lv4_Popup_DangKy.ins.AnhThe ();
	}

	IEnumerator _EndButViet(){
		yield return new WaitForSeconds (0.3f);
	}
}
