/*
 * Runs the level 6 school scene as a chain of coroutines. On Start the teacher slides in, plays
 * clip[0] while talking, slides out, and then enables the disc player's collider and its help.
 * actionKhoiDong enables the character's collider. actionNhanVatNhay picks a pose through the
 * shared idle field. Pose 3 ends in a fall, then a second teacher speech from clip[1], then
 * _endCanhMua, which fades to the ambulance scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv6_GM_Game : MonoBehaviour {
	//object
	public SkeletonAnimation nhan_vat;
	public SkeletonAnimation co_giao;
	public GameObject bg_sound;

	public GameObject dau_dia;

	public GameObject popup_nv;

	public GameObject CanhTruongMua;
	public GameObject Canh_Xe_CuuThuong;

	public GameObject bg_chuyecanh;


	public AudioClip[] clip;

	public GameObject particle_lung_linh;

	public GameObject helpNhanVat;
	public GameObject helpDauDia;

	/// <summary>
	/// Assigned in Start, so other scripts can reach this instance through it only after Start has
	/// run.
	/// </summary>
	public static Lv6_GM_Game ins;


	/// <summary>
	/// Written by actionNhanVatNhay just before _nhanVatNhay starts, which reads it both to play
	/// the pose and to choose its ending branch.
	/// </summary>
	string idle;

	private AudioSource musicSource;
	void Start () {
		ins = this;

		musicSource = GetComponent<AudioSource>();

		StartCoroutine(_CoGiaoNoi());
	}

	/// <summary>
	/// Reached from three places: the end of _nhanVatKhoiDong, a non-final pose in _nhanVatNhay,
	/// and Lv6_Popup_DauDia._complete. Each time it re-arms the character for the next tap.
	/// </summary>
	public void actionKhoiDong(){
		bg_sound.SetActive(false);

		nhan_vat.GetComponent<Collider2D>().enabled = true;

		helpNhanVat.SetActive(true);
	}

	/// <summary>
	/// Maps 1, 2 and 3 to "dung4", "dung5" and "dung6". Any other number leaves idle as it was, so
	/// the coroutine replays the previous pose.
	/// </summary>
	public void actionNhanVatNhay(int num){
		switch (num) {
			case 1:
				idle = "dung4";
				break;
			case 2:
				idle = "dung5";
				break;
			case 3:
				idle = "dung6";
				break;

		}

		StartCoroutine(_nhanVatNhay());
	} 

	public void NhanVatKhoiDong(){
		StartCoroutine(_nhanVatKhoiDong());
	}

	public void EndCanhTruongMua(){
		StartCoroutine(_endCanhMua());
	}

	public void actionDauDia(){
		dau_dia.GetComponent<Collider2D>().enabled = true;
		helpDauDia.SetActive(true);
	}

	/// <summary>
	/// The teacher's 0.5 s slide-in is split into 0.2 s before the sound and 0.3 s after it, so
	/// talking starts as the slide ends. The speech then lasts exactly clip[0].length seconds.
	/// </summary>
	IEnumerator _CoGiaoNoi(){
		iTween.MoveTo(co_giao.gameObject,iTween.Hash("x",-2.6f,"time",0.5f,"easetype",iTween.EaseType.easeOutBack,"islocal",true));
		yield return new WaitForSeconds(0.2f);

		AudioManager.ins.PlayMusic("ui",1);

		yield return new WaitForSeconds(0.3f);
		co_giao.state.SetAnimation(0,"noichuyen",true);

		musicSource.clip = clip[0];
		musicSource.loop = false;
		musicSource.Play();

		yield return new WaitForSeconds(clip[0].length);

		co_giao.state.SetAnimation(0,"dung",true);

		AudioManager.ins.PlayMusic("ui",1);
		iTween.MoveTo(co_giao.gameObject,iTween.Hash("x",-6f,"time",0.5f,"easetype",iTween.EaseType.easeOutBack,"islocal",true));


		yield return new WaitForSeconds(0.5f);
		// The disc player becomes usable only after the 0.5 s slide-out has finished.
		ins.actionDauDia();
	}

	/// <summary>
	/// Plays two 3 s warm-up poses (6 s in all) under the sparkle effect, then returns to "dung1"
	/// and hands control back through actionKhoiDong.
	/// </summary>
	IEnumerator _nhanVatKhoiDong(){
		particle_lung_linh.SetActive(true);

		nhan_vat.state.SetAnimation(0,"cangco",true);
		yield return new WaitForSeconds(3);
		nhan_vat.state.SetAnimation(0,"cangco2",true);
		yield return new WaitForSeconds(3);

		GM_Particle.ins.showParticle(0,nhan_vat.transform);

		nhan_vat.state.SetAnimation(0,"dung1",true);

		particle_lung_linh.SetActive(false);

		actionKhoiDong();
	}

	IEnumerator _nhanVatNhay(){
		nhan_vat.state.SetAnimation(0,idle,true);

		particle_lung_linh.SetActive(true);
		yield return new WaitForSeconds(3.5f);
		particle_lung_linh.SetActive(false);

		// Only pose 3 ("dung6") ends the scene. Poses 1 and 2 return to standing and re-enable the
		// character for another try.
		if(idle != "dung6"){
			GM_Particle.ins.showParticle(0,nhan_vat.transform);
			nhan_vat.state.SetAnimation(0,"dung1",true);

			actionKhoiDong();
		}else {
			AudioManager.ins.PlaySingle("effect",2,false);
			// The fall animation is set with loop false and the skeleton's loop flag is cleared,
			// so "nga" plays once and stays on its last frame.
			nhan_vat.loop = false;
			nhan_vat.state.SetAnimation(0,"nga",false);
			nhan_vat.loop = false;

			yield return new WaitForSeconds(1);
			iTween.MoveTo(co_giao.gameObject,iTween.Hash("x",-2.6f,"time",0.5f,"easetype",iTween.EaseType.easeOutBack,"islocal",true));
			yield return new WaitForSeconds(0.5f);
			co_giao.state.SetAnimation(0,"noichuyen",true);

			musicSource.clip = clip[1];
			musicSource.loop = false;
			musicSource.Play();

			// Waits for the length of clip[1], so clip must hold at least two clips.
			yield return new WaitForSeconds(clip[1].length);
			co_giao.state.SetAnimation(0,"dung",true);

			ins.EndCanhTruongMua();

		}
	}

	/// <summary>
	/// Plays a sound, then fades the transition overlay's alpha to 1 over 1.5 s. After that it
	/// swaps scenes: it shows the ambulance scene and destroys the rain-school scene.
	/// </summary>
	IEnumerator _endCanhMua(){
		AudioManager.ins.PlayMusic("ui",5);

		iTween.ColorTo(bg_chuyecanh,iTween.Hash("a",1f,"time",1.5f));
		yield return new WaitForSeconds(1.5f);

		bg_sound.SetActive(true);

		bg_chuyecanh.SetActive(false);

		AudioManager.ins.PlayMusic("ui",4);
		Canh_Xe_CuuThuong.SetActive(true);
		Destroy(CanhTruongMua);

	}
}
