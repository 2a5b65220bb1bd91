/*
 * Drinking step. A click hides the help, the light and the popup. It moves this object and coc to
 * trans_coc_uong_thuoc, then crossfades this object out and coc in over 2.5 s under a looping
 * sound. It then tells Lv7_NhanVat the action is done, drops coc 10 local units and completes the
 * level 0.3 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv7_Button_UongThuoc : ButtonOver {
	public GameObject helpItem; 
	public GameObject anh_sang;
	public GameObject bg_popup;
	public GameObject coc;

	public Transform trans_coc_uong_thuoc;


	public override void Click ()
	{		
		StartCoroutine(_UongThuoc());
	}


	IEnumerator _UongThuoc(){
		helpItem.SetActive(false);
		anh_sang.SetActive(false);
		bg_popup.SetActive(false);
		yield return new WaitForSeconds(0.5f);


		iTween.MoveTo(gameObject,iTween.Hash("position", trans_coc_uong_thuoc.position, "time",0.5f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(coc,iTween.Hash("position", trans_coc_uong_thuoc.position, "time",0.5f,"easetype",iTween.EaseType.linear));

		AudioManager.ins.PlayMusic("ui",1);
		yield return new WaitForSeconds(0.5f);

		iTween.ColorTo(gameObject,iTween.Hash("a",0f, "time",2.5f));
		iTween.ColorTo(coc,iTween.Hash("a",1f, "time",2.5f));
		AudioManager.ins.PlaySingleLoop("effect",6);

		yield return new WaitForSeconds(2.5f);
		// Stops the loop started with the same channel and index at the fade's start.
		AudioManager.ins.StopSingle("effect",6);

		GM_Particle.ins.showParticle(0,transform);

		Lv7_NhanVat.ins.doneAction();

		iTween.MoveTo(coc,iTween.Hash("y", -10f, "time",0.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		AudioManager.ins.PlayMusic("ui",1);
		yield return new WaitForSeconds(0.3f);
		GM_Complete_Level.ins.Complete();
	}

}
