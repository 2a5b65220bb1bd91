/*
 * Level 7 sequencer. Most action methods slide one tool to its target Transform and play a sound
 * 0.2 s in. They then wait out the rest of the 0.5 s, enable that tool's drag component and show
 * its help. actionNhietKe first enlarges the character to scale 1 at trans_nv_to, and actionLoSiro
 * shrinks it to 0.53 at trans_nv_nho. Other scripts reach the methods through the static ins.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv7_GM_Game : MonoBehaviour {
	//object
	 public GameObject nhan_vat;
	 public GameObject nhip;
	 public GameObject dia_to;
	 public GameObject giay;
	 public GameObject may_xquang;
	 public GameObject khan_lau;
	 public GameObject bong_con;
	 public GameObject boi_thuoc;
	 public GameObject nhiet_ke;
	 public GameObject cuon_bang;
	 public GameObject lo_siro;

	public GameObject helpNhip;
	public GameObject helpCoiGiay;
	public GameObject helpMayXQuang;
	public GameObject helpKhanLau;
	public GameObject helpBongCon;
	public GameObject helpBoiThuoc;
	public GameObject helpNhietKe;
	public GameObject helpCuonBang;

	public Transform trans_nhip_origin;
	public Transform trans_dia_to;
	public Transform trans_may_xquang;
	public Transform trans_khan_lau;
	public Transform trans_bong_con;
	public Transform trans_boi_thuoc;
	public Transform trans_nhiet_ke;
	public Transform trans_cuon_bang;
	public Transform trans_nv_to;
	public Transform trans_nv_nho;

	/// <summary>
	/// Set in Start, so it is null until this component has started.
	/// </summary>
	public static Lv7_GM_Game ins;


	void Start () {
		ins = this;
	}

	public void actionNhip(){
		StartCoroutine(_actionNhip());

	}

	/// <summary>
	/// Needs no tween: the paper's collider and help are switched on at once.
	/// </summary>
	public void actionCoiGiay(){
		helpCoiGiay.SetActive(true);
		giay.GetComponent<Collider2D>().enabled = true;
	}

	public void actionMayXQuang(){
		StartCoroutine(_actionMayXQuang());
	}

	public void actionKhanLau(){
		StartCoroutine(_actionKhanLau());
	}

	public void actionBongCon(){
		StartCoroutine(_actionBongCon());
	}

	public void actionBoiThuoc(){
		StartCoroutine(_actionBoiThuoc());
	}

	public void actionNhietKe(){
		StartCoroutine(_actionNhietKe());
	}

	public void actionCuonBang(){
		StartCoroutine(_actionCuonBang());
	}

	public void actionLoSiro(){
		StartCoroutine(_actionLoSiro());
	}

	IEnumerator _actionNhip(){
		// The tool returns to trans_nhip_origin while the large disc moves to trans_dia_to
		// afterwards over 0.3 s, so the total is 0.5 s.
		iTween.MoveTo(nhip,iTween.Hash("position",trans_nhip_origin.position,"time",0.5f,"easetype",iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds(0.2f);

		AudioManager.ins.PlayMusic("ui",1);


		iTween.MoveTo(dia_to,iTween.Hash("position",trans_dia_to.position,"time",0.3f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.3f);

		// Enabled only after both tweens, so the tool cannot be grabbed while it is still moving.
		nhip.GetComponent<Lv7_KeoNhip>().enabled = true;

		helpNhip.SetActive(true);
	}

	IEnumerator _actionMayXQuang(){
		iTween.MoveTo(may_xquang,iTween.Hash("position",trans_may_xquang.position,"time",0.5f,"easetype",iTween.EaseType.easeOutBack));
		// The waits of 0.2 s and 0.3 s add up to the 0.5 s slide, the same split used by each tool
		// coroutine below.
		yield return new WaitForSeconds(0.2f);

		AudioManager.ins.PlayMusic("ui",1);


		yield return new WaitForSeconds(0.3f);

		may_xquang.GetComponent<Lv7_KeoMayXQuang>().enabled = true;

		helpMayXQuang.SetActive(true);
	}

	IEnumerator _actionKhanLau(){
		iTween.MoveTo(khan_lau,iTween.Hash("position",trans_khan_lau.position,"time",0.5f,"easetype",iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds(0.2f);

		AudioManager.ins.PlayMusic("ui",1);


		yield return new WaitForSeconds(0.3f);

		khan_lau.GetComponent<Lv7_KeoKhan>().enabled = true;

		helpKhanLau.SetActive(true);
	}

	IEnumerator _actionBongCon(){
		iTween.MoveTo(bong_con,iTween.Hash("position",trans_bong_con.position,"time",0.5f,"easetype",iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds(0.2f);

		AudioManager.ins.PlayMusic("ui",1);


		yield return new WaitForSeconds(0.3f);

		// bong_con is driven by Lv7_KeoKhanLau, a different component from the Lv7_KeoKhan on
		// khan_lau.
		bong_con.GetComponent<Lv7_KeoKhanLau>().enabled = true;

		helpBongCon.SetActive(true);
	}

	IEnumerator _actionBoiThuoc(){
		// This slide uses linear easing, unlike the easeOutBack overshoot of the other tools.
		iTween.MoveTo(boi_thuoc,iTween.Hash("position",trans_boi_thuoc.position,"time",0.5f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.2f);

		AudioManager.ins.PlayMusic("ui",1);


		yield return new WaitForSeconds(0.3f);

		boi_thuoc.GetComponent<Lv7_KeoLoThuoc>().enabled = true;

		helpBoiThuoc.SetActive(true);
	}

	IEnumerator _actionNhietKe(){
		// Move and scale run together over 0.5 s, so the character grows in place at trans_nv_to
		// before the thermometer arrives.
		iTween.MoveTo(nhan_vat,iTween.Hash("position",trans_nv_to.position,"time",0.5f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(nhan_vat,iTween.Hash("scale",new Vector3(1.0f,1.0f,1.0f),"time",0.5f,"easetype",iTween.EaseType.linear));

		AudioManager.ins.PlayMusic("ui",4);
		yield return new WaitForSeconds(0.5f);

		iTween.MoveTo(nhiet_ke,iTween.Hash("position",trans_nhiet_ke.position,"time",0.5f,"easetype",iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds(0.2f);

		AudioManager.ins.PlayMusic("ui",1);

		yield return new WaitForSeconds(0.3f);

		nhiet_ke.GetComponent<Lv7_KeoNhietKe>().enabled = true;

		helpNhietKe.SetActive(true);
	}

	IEnumerator _actionCuonBang(){
		iTween.MoveTo(cuon_bang,iTween.Hash("position",trans_cuon_bang.position,"time",0.5f,"easetype",iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds(0.2f);

		AudioManager.ins.PlayMusic("ui",1);

		yield return new WaitForSeconds(0.3f);

		// Starts the roll's Animation as it becomes draggable. Lv7_KeoBangChan stops it while held
		// and replays it on release.
		cuon_bang.GetComponent<Animation>().Play();
		cuon_bang.GetComponent<Lv7_KeoBangChan>().enabled = true;

		helpCuonBang.SetActive(true);
	}

	IEnumerator _actionLoSiro(){
		iTween.MoveTo(nhan_vat,iTween.Hash("position",trans_nv_nho.position,"time",0.5f,"easetype",iTween.EaseType.linear));
		// The reverse of _actionNhietKe: the character shrinks to 0.53 and moves to trans_nv_nho
		// to make room for the syrup.
		iTween.ScaleTo(nhan_vat,iTween.Hash("scale",new Vector3(0.53f,0.53f,0.53f),"time",0.5f,"easetype",iTween.EaseType.linear));

		AudioManager.ins.PlayMusic("ui",5);
		yield return new WaitForSeconds(0.5f);

		// Only the world x of the bottle changes, to 2.5.
		iTween.MoveTo(lo_siro,iTween.Hash("x",2.5f,"time",0.5f,"easetype",iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds(0.2f);

		AudioManager.ins.PlayMusic("ui",1);

		yield return new WaitForSeconds(0.3f);

		lo_siro.GetComponent<Animation>().Play();

		// No help object is shown here. The enabled collider lets Lv7_Button_LoSiro receive the
		// click that opens the mixing popup.
		lo_siro.GetComponent<Collider2D>().enabled = true;
	}
}
