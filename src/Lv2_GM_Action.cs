/*
 * Drives the step-by-step flow of level 2. Each public action method unlocks one step: it enables
 * the collider of a drop zone, enables the collider and drag component of the item to use, and
 * shows a help object. Other scripts reach it through the static ins and call the next step, for
 * example Lv2_NhanVat and Lv2_VaChamBatBanh. Steps that move scenery first run a coroutine that
 * slides objects with iTween and plays sounds, and they unlock dragging only once the tweens have
 * ended. _LamLaiBanh resets the scene and sends the flow back to the actionBotMy step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Lv2_GM_Action : MonoBehaviour
{
	public GameObject tu_lanh_dong, bat_bot_my;
	/// <summary>
	/// Entries that Lv2_VaChamBatBanh destroys compare equal to null in Unity, which is why every
	/// loop over trung checks for null first.
	/// </summary>
	public GameObject[] trung;
	public GameObject lo_sua, lo_vanila;
	public GameObject thia_duong, dau_oliu, khuay_bot, bep_gas;
	public GameObject bat_banh, dia_trung, dia_banh_hoan_chinh, banh_tren_chao, lo_so_co_la, lo_dau_tay;
	/// <summary>
	/// _LamLaiBanh puts this sprite back on banh_tren_chao when the scene resets.
	/// </summary>
	public Sprite sp_banh_chua_chin;

	public GameObject banh_hoan_thanh;
	/// <summary>
	/// Drop-zone objects whose colliders the action methods enable one step at a time;
	/// va_cham_chao, va_cham_dia_banh and va_cham_an_banh are also activated with SetActive, so
	/// they may start inactive.
	/// </summary>
	public GameObject va_cham_bat_banh, va_cham_bot_my, va_cham_vanila, va_cham_sua, va_cham_dau_oliu, va_cham_khuay_bot, va_cham_chao, va_cham_dia_banh, va_cham_an_banh;
	public GameObject helpBotMy, helpDiaTrung, helpLoSua, helpVanila, helpThiaDuong, helpDauOliu, helpKhuayBot, helpBatBanhOrigin, helpBanhTrenChao, helpKeoBanhRaDia, helpLoSocola, helpLoDauTay, helpAnBanh, helpTuLanhDong;
	/// <summary>
	/// Tween targets that _khuayBot, _DoBotRaChao and _LamLaiBanh use to move objects in and back
	/// to their starting places.
	/// </summary>
	public Transform trans_bat_bot_my_start, trans_khuay_origin, trans_bep_ga, trans_bat_banh_origin, trans_bat_banh_start, trans_dia_trung;

	/// <summary>
	/// Assigned in Start, so no caller may use ins before this component's Start has run.
	/// </summary>
	public static Lv2_GM_Action ins;
	void Start () {
		ins = this;
	}

	/// <summary>
	/// First step, called by Lv2_NhanVat after its intro; unlike most steps, it enables no separate
	/// drop zone.
	/// </summary>
	public void actionTuLanhDong(){
		tu_lanh_dong.GetComponent<Collider2D>().enabled = true;
		helpTuLanhDong.SetActive(true);
	}

	public void actionBotMy(){
		helpBotMy.SetActive(true);
		va_cham_bot_my.GetComponent<Collider2D>().enabled = true;
		bat_bot_my.GetComponent<Collider2D>().enabled = true;
		bat_bot_my.GetComponent<Lv2_KeoObj>().enabled = true;
	}

	/// <summary>
	/// Enables the shared bowl zone and every remaining trung item at once; the first item to reach
	/// the zone calls disableTrung to lock the others.
	/// </summary>
	public void actionDapTrung(){
		helpDiaTrung.SetActive(true);
		va_cham_bat_banh.GetComponent<Collider2D>().enabled = true;
		for(int i  = 0; i < trung.Length ; i++){
			if(trung[i] != null) {
				trung[i].GetComponent<Collider2D>().enabled = true;
				trung[i].GetComponent<Lv2_KeoVatPham>().enabled = true;
			}
		}
	}

	public void actionDoSua(){
		helpLoSua.SetActive(true);
		va_cham_sua.GetComponent<Collider2D>().enabled = true;
		lo_sua.GetComponent<Collider2D>().enabled = true;
		lo_sua.GetComponent<Lv2_KeoSubVatPham>().enabled = true;
	}

	public void actionVanila(){
		helpVanila.SetActive(true);
		va_cham_vanila.GetComponent<Collider2D>().enabled = true;
		lo_vanila.GetComponent<Collider2D>().enabled = true;
		lo_vanila.GetComponent<Lv2_KeoSubVatPham>().enabled = true;
	}

	/// <summary>
	/// Uses the same bowl zone as actionDapTrung; Lv2_VaChamBatBanh tells the two cases apart by
	/// the tag of the entering object.
	/// </summary>
	public void actionDoDuong(){
		helpThiaDuong.SetActive(true);
		va_cham_bat_banh.GetComponent<Collider2D>().enabled = true;
		thia_duong.GetComponent<Collider2D>().enabled = true;
		thia_duong.GetComponent<Lv2_KeoSubVatPham>().enabled = true;
	}

	public void actionDauOliu(){
		helpDauOliu.SetActive(true);
		va_cham_dau_oliu.GetComponent<Collider2D>().enabled = true;
		dau_oliu.GetComponent<Collider2D>().enabled = true;
		dau_oliu.GetComponent<Lv2_KeoSubVatPham>().enabled = true;
	}

	public void actionKhuayBot(){
		StartCoroutine(_khuayBot());
	}

	public void actionDoBotRaChao(){
		StartCoroutine(_DoBotRaChao());
	}

	public void actionKeoBanhRaDia(){
		StartCoroutine(_KeoBanhRaDia());
	}

	/// <summary>
	/// Instead of a drag component, this enables a Lv2_Button_LatBanh component, which
	/// _KeoBanhRaDia later turns off on the same object.
	/// </summary>
	public void actionLatBanh(){
		banh_tren_chao.GetComponent<Lv2_Button_LatBanh>().enabled = true;
		banh_tren_chao.GetComponent<Collider2D>().enabled = true;
		helpBanhTrenChao.SetActive(true);
	}

	/// <summary>
	/// Both topping steps share va_cham_dia_banh as their drop zone.
	/// </summary>
	public void actionLoSoCoLa(){
		helpLoSocola.SetActive(true);
		va_cham_dia_banh.GetComponent<Collider2D>().enabled = true;
		lo_so_co_la.GetComponent<Collider2D>().enabled = true;
		lo_so_co_la.GetComponent<Lv2_KeoVatPham>().enabled = true;
	}

	public void actionLoDauTay(){
		helpLoDauTay.SetActive(true);
		va_cham_dia_banh.GetComponent<Collider2D>().enabled = true;
		lo_dau_tay.GetComponent<Collider2D>().enabled = true;
		lo_dau_tay.GetComponent<Lv2_KeoVatPham>().enabled = true;
	}

	public void actionLamLaiBanh(){
		StartCoroutine(_LamLaiBanh());
	}

	public void actionAnBanh(){
		banh_hoan_thanh.GetComponent<Collider2D>().enabled = true;
		va_cham_an_banh.SetActive(true);
		helpAnBanh.SetActive(true);
	}

	/// <summary>
	/// Turns off only the drag components; the colliders stay enabled.
	/// </summary>
	public void disableTrung(){
		for(int i  = 0; i < trung.Length ; i++){
			if(trung[i] != null) {
				trung[i].GetComponent<Lv2_KeoVatPham>().enabled = false;
			}
		}
	}

	//private function

	IEnumerator _khuayBot(){
		// Only y is given, so the object moves to y = -4 and keeps its x and z.
		iTween.MoveTo(bat_bot_my, iTween.Hash("y", -4f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		AudioManager.ins.PlayMusic("ui",1);
		yield return new WaitForSeconds(0.5f);
		// The 0.2 s and 0.3 s waits add up to the 0.5 s tween time, so the second sound plays
		// mid-move and dragging unlocks only after khuay_bot has arrived.
		iTween.MoveTo(khuay_bot, iTween.Hash("position", trans_khuay_origin, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
		yield return new WaitForSeconds(0.2f);
		AudioManager.ins.PlayMusic("ui",1);
		yield return new WaitForSeconds(0.3f);
		va_cham_khuay_bot.GetComponent<Collider2D>().enabled = true;
		khuay_bot.GetComponent<Collider2D>().enabled = true;
		khuay_bot.GetComponent<Lv2_KeoObj>().enabled = true;
		helpKhuayBot.SetActive(true);
	}

	IEnumerator _DoBotRaChao(){
		// Same timing pattern: two 0.5 s moves, with the second sound 0.2 s into the second move.
		iTween.MoveTo(bat_banh, iTween.Hash("position", trans_bat_banh_origin.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		AudioManager.ins.PlayMusic("ui",1);
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(bep_gas, iTween.Hash("position", trans_bep_ga.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.2f);
		AudioManager.ins.PlayMusic("ui",1);
		yield return new WaitForSeconds(0.3f);
		bat_banh.GetComponent<Lv2_KeoObj>().enabled = true;
		bat_banh.GetComponent<Collider2D>().enabled = true;
		helpBatBanhOrigin.SetActive(true);

		va_cham_chao.SetActive(true);
		va_cham_chao.GetComponent<Collider2D>().enabled = true;
	}

	IEnumerator _KeoBanhRaDia(){
		// The flip component is turned off before the drag component is enabled, so only one of
		// the two stays active on banh_tren_chao.
		banh_tren_chao.GetComponent<Lv2_Button_LatBanh>().enabled = false;
		// With islocal set, this moves along local x: dia_trung slides out to x = -5, and
		// dia_banh_hoan_chinh then slides in to x = -2.31.
		iTween.MoveTo(dia_trung, iTween.Hash("x", -5f, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
		AudioManager.ins.PlayMusic("ui",1);
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(dia_banh_hoan_chinh, iTween.Hash("x", -2.31f, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds(0.2f);
		AudioManager.ins.PlayMusic("ui",1);
		yield return new WaitForSeconds(0.3f);
		banh_tren_chao.GetComponent<Lv2_KeoBanhRaDia>().enabled = true;
		banh_tren_chao.GetComponent<Collider2D>().enabled = true;

		helpKeoBanhRaDia.SetActive(true);

		va_cham_dia_banh.SetActive(true);
		va_cham_dia_banh.GetComponent<Collider2D>().enabled = true;
	}

	IEnumerator _LamLaiBanh(){
		// After a 1 s pause, the finished dish leaves, bep_gas drops to local y = -5, and the
		// other objects return to their start points; the waits add up to 2.8 s before the reset
		// below.
		yield return new WaitForSeconds(1);
		iTween.MoveTo(dia_banh_hoan_chinh, iTween.Hash("x", -5f, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
		AudioManager.ins.PlayMusic("ui",1);
		yield return new WaitForSeconds(0.3f);
		iTween.MoveTo(bep_gas, iTween.Hash("y", -5f, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
		AudioManager.ins.PlayMusic("ui",1);
		yield return new WaitForSeconds(0.5f);
		// These two moves run in parallel over the same 0.5 s.
		iTween.MoveTo(dia_trung, iTween.Hash("position", trans_dia_trung.position, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.MoveTo(bat_banh, iTween.Hash("position", trans_bat_banh_start.position, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds(0.2f);
		AudioManager.ins.PlayMusic("ui",1);
		yield return new WaitForSeconds(0.3f);
		iTween.MoveTo(bat_bot_my, iTween.Hash("position", trans_bat_bot_my_start.position, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds(0.5f);
		// Puts the pan item back to sorting order 38 with the sp_banh_chua_chin sprite.
		banh_tren_chao.GetComponent<Renderer>().sortingOrder = 38;
		banh_tren_chao.GetComponent<SpriteRenderer>().sprite = sp_banh_chua_chin;
		// Restarts the sequence at the actionBotMy step, not at actionTuLanhDong.
		actionBotMy();
	}
}
