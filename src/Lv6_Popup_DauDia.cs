/*
 * Controls the disc player popup. It scales in and enables the Off button. actionKeoDiaVaoKhay
 * then makes the discs draggable. When Lv6_VaChamKhayDia reports a disc on the tray, actionPlayCD
 * locks the remaining discs and enables the On button. Complete scales the popup out and re-arms
 * the character via Lv6_GM_Game.actionKhoiDong.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv6_Popup_DauDia : MonoBehaviour {
	//object
	public GameObject bg_popup;
	public GameObject button_On;
	public GameObject button_Off;

	public GameObject khay_dia;
	public GameObject[] dia;

	public GameObject effect_nhac;

	public GameObject helpButtonOn;
	public GameObject helpButtonOff;
	public GameObject helpDiaCD;

	public static Lv6_Popup_DauDia ins;


	void Start () {
		ins = this;

		ShowPopup();
	}

	public void ShowPopup(){
		StartCoroutine(_showPopup());
	}

	public void actionKeoDiaVaoKhay(){
		// A kinematic Rigidbody2D lets the tray take part in 2D trigger contacts without being
		// pushed by physics.
		khay_dia.AddComponent<Rigidbody2D>().isKinematic = true;
		for (int i = 0; i < dia.Length; i++) {
			dia[i].GetComponent<Lv6_KeoDiaVaoKhay>().enabled = true;
		}

		helpDiaCD.SetActive(true);
	}

	public void actionPlayCD(){
		StartCoroutine(_actionPlayCD());
	}

	public void Complete(){
		StartCoroutine(_complete());
	}

	IEnumerator _showPopup(){
		AudioManager.ins.PlayMusic("ui",4);

		bg_popup.SetActive(true);

		iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(1,1,1),"time",0.7f,"easetype",iTween.EaseType.easeOutBack));
		// Waits 0.9 s, 0.2 s past the 0.7 s scale tween, before the Off button becomes clickable.
		yield return new WaitForSeconds(0.9f);

		button_Off.GetComponent<Collider2D>().enabled = true;

		helpButtonOff.SetActive(true);
	}

	IEnumerator _complete(){
		AudioManager.ins.PlaySingle("done",0,false);
		AudioManager.ins.HoanThanhAction();

		AudioManager.ins.PlayMusic("ui",5);

		iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(0,0,0),"time",0.7f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.7f);
		bg_popup.SetActive(false);

		effect_nhac.SetActive(true);

		Lv6_GM_Game.ins.actionKhoiDong();
	}

	IEnumerator _actionPlayCD(){
		for (int i = 0; i < dia.Length; i++) {
			// The disc that reached the tray has been destroyed by Lv6_VaChamKhayDia, and Unity
			// compares destroyed objects equal to null, so that entry is skipped.
			if(dia[i] != null){
				dia[i].GetComponent<Lv6_KeoDiaVaoKhay>().enabled = false;
			}
		}
		yield return new WaitForSeconds(1);

		button_On.GetComponent<Collider2D>().enabled = true;

		helpButtonOn.SetActive(true);
	}
}
