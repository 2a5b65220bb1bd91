/*
 * Ambulance button. A click hides the help and starts smoke. It drives the background to x = 5
 * over 10 s while the wheels spin, then completes the level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv6_XeCuuThuong : ButtonOver {
	public GameObject particle_khoi;
	public GameObject banh_1;
	public GameObject banh_2;
	public GameObject bg;

	public GameObject helpXe;

	public static Lv4_XeBuzz ins;


	void Start () {
		
	}
	public override void Click ()
	{
		XeToiBenhVien();
	}

	public void XeToiBenhVien(){
		StartCoroutine(_XeToiBenhVien());
	}

	IEnumerator _XeToiBenhVien(){
		helpXe.SetActive(false);
		particle_khoi.SetActive(true);

		iTween.MoveTo(bg,iTween.Hash("x",5f,"time",10f,"easetype",iTween.EaseType.linear));
		// A target of 2520 degrees is seven full turns, spread linearly across the same 10 s as
		// the background move.
		iTween.RotateTo(banh_1,iTween.Hash("rotation", new Vector3(0,0,2520),"time",10f,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(banh_2,iTween.Hash("rotation", new Vector3(0,0,2520),"time",10f,"easetype",iTween.EaseType.linear));

		yield return new WaitForSeconds(10);

		particle_khoi.SetActive(false);
		GM_Complete_Level.ins.Complete();
	}
}
