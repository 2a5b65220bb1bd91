/*
 * Two-stage test tube. The first click shakes the tube by enabling its Animator, with a looping
 * sound, while the liquid fades in over 4 s. It then moves the tube to trans_binh and raises the
 * cup. The second click tilts the tube to pour, crossfades the cup sprites, returns the tube and
 * slides the popup. It finally moves the cup to trans_coc and arms the full cup for the drinking
 * step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv7_Button_OngNghiem : ButtonOver {
	public GameObject objPopup;
	public GameObject objCoc;
	public GameObject[] coc ;
	public GameObject dung_dich;
	public GameObject bong;
	public GameObject anh_sang;
	public GameObject particle_siro;

	public GameObject helpItem;
	public GameObject helpUongThuoc;

	public Transform trans_binh;
	public Transform trans_binh_move;
	public Transform trans_coc;

	/// <summary>
	/// False until the first click starts _LacOngNghiem. From then on every click runs the pouring
	/// coroutine.
	/// </summary>
	bool isOne ;

	public override void Click ()
	{
		if(!isOne){
			StartCoroutine(_LacOngNghiem());
		}else {
			StartCoroutine(_RotSiroRaCoc());
		}
	}

	IEnumerator _LacOngNghiem(){
		isOne = true;
		helpItem.SetActive(false);

		GetComponent<Animator>().enabled = true;

		AudioManager.ins.PlaySingleLoop("effect",2);
		iTween.ColorTo(dung_dich,iTween.Hash("a",1f,"time",4f));
		yield return new WaitForSeconds(4);
		// The Animator is stopped mid-shake, so the rotation is zeroed first to leave the tube
		// upright.
		transform.localRotation = Quaternion.Euler(0,0,0);
		GetComponent<Animator>().enabled = false;
		AudioManager.ins.StopSingle("effect",2);
		AudioManager.ins.PlayMusic("done",0);

		GM_Particle.ins.showParticle(0,dung_dich.transform);

		yield return new WaitForSeconds(0.5f);

		objCoc.SetActive(true);

		iTween.MoveTo(gameObject,iTween.Hash("position", trans_binh.position, "time",0.5f,"easetype",iTween.EaseType.linear));
		// The cup moves to world y = 0 at the same time and speed as the tube moves to trans_binh.
		iTween.MoveTo(objCoc,iTween.Hash("y",0 , "time",0.5f,"easetype",iTween.EaseType.linear));
	
		yield return new WaitForSeconds(0.5f);
		helpItem.SetActive(true);
		// The collider is enabled only after the tube has reached trans_binh, ready for the second
		// click.
		GetComponent<Collider2D>().enabled = true;
	}

	IEnumerator _RotSiroRaCoc(){
		bong.SetActive(false);
		helpItem.SetActive(false);

		iTween.MoveTo(gameObject,iTween.Hash("position", trans_binh_move.position, "time",1.5f,"easetype",iTween.EaseType.linear));
		// A 106 degree tilt reaches its end together with the move to trans_binh_move, both over
		// 1.5 s.
		iTween.RotateTo(gameObject,iTween.Hash("rotation",new Vector3(0,0,106) , "time",1.5f,"easetype",iTween.EaseType.linear));


		yield return new WaitForSeconds(1.5f);

		particle_siro.SetActive(true);

		// The empty cup fades out and the full one fades in, each over 2 s, crossfading empty into
		// full.
		iTween.ColorTo(coc[0],iTween.Hash("a",0f , "time",2f));
		iTween.ColorTo(coc[1],iTween.Hash("a",1f , "time",2f));

		yield return new WaitForSeconds(2f);
		AudioManager.ins.PlayMusic("done",0);

		particle_siro.SetActive(false);
		GM_Particle.ins.showParticle(0,transform);


		iTween.MoveTo(gameObject,iTween.Hash("position", trans_binh.position, "time",1.4f,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(gameObject,iTween.Hash("rotation",new Vector3(0,0,0) , "time",1.4f,"easetype",iTween.EaseType.linear));

		// Waits 1.5 s, 0.1 s longer than the 1.4 s return tweens, so the tube is settled before
		// the popup moves.
		yield return new WaitForSeconds(1.5f);
		bong.SetActive(true);
		iTween.MoveTo(objPopup,iTween.Hash("y",-5f , "time",0.3f,"easetype",iTween.EaseType.linear));
		AudioManager.ins.PlayMusic("ui",1);
		yield return new WaitForSeconds(0.3f);

		iTween.MoveTo(objCoc,iTween.Hash("position",trans_coc.position , "time",0.5f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);

		// The full cup (coc[1]) becomes clickable only once it sits at trans_coc, shown with the
		// light and the drinking help.
		coc[1].GetComponent<Collider2D>().enabled = true;

		anh_sang.SetActive(true);

		helpUongThuoc.SetActive(true);
	}
}
