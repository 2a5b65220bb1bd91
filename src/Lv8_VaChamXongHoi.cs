/*
 * Runs the steaming step when the steamer touches. The steamer is locked and moved into place,
 * then its animation plays for 4 s while the cream mask fades out. It then returns, shows a short
 * particle and starts the acne step.
 */
using UnityEngine;
using System.Collections;

public class Lv8_VaChamXongHoi : MonoBehaviour {

	public GameObject mat_na_duong_da;
	public GameObject particle_done;
	public GameObject hieu_ung;
	public Transform trans_origin;
	public Transform trans_move;

	bool isDone;

    void Start () {
		
	}

	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag == "lv8_xong_hoi" && !isDone){
			StartCoroutine(_complete(col.gameObject));
		}
	}

	IEnumerator _complete(GameObject col){

		// isDone is set before the first yield, and the steamer's collider is turned off too, so
		// the routine runs only once.
		isDone = true;
		col.GetComponent<Lv8_KeoVatPham>().hideHelp();
		col.GetComponent<Lv8_KeoVatPham>().enabled = false;
		col.GetComponent<Collider2D>().enabled = false;
		Animator anim = col.GetComponent<Animator>();
		
		iTween.MoveTo(col,iTween.Hash("position",trans_move.position,"time",0.8f,"easetype",iTween.EaseType.easeOutQuad));

        hieu_ung.SetActive (true);
		yield return new WaitForSeconds(0.8f);
		anim.enabled = true;
		// The fade is timed to match the 4 s wait below, so the animation stops only after the
		// mask is gone.
		iTween.ColorTo(mat_na_duong_da,iTween.Hash("a",0f,"time",4f));
		yield return new WaitForSeconds(4f);
		
		AudioManager.ins.PlayMusic("ui",1);
		Lv8_NhanVat.ins.doneAction();
		iTween.MoveTo(col,iTween.Hash("position",trans_origin.position,"time",0.8f,"easetype",iTween.EaseType.easeOutQuad));
        particle_done.SetActive(true);
        anim.enabled = false;
        Destroy(hieu_ung);
		
		yield return new WaitForSeconds(0.8f);
		// The particle stays on for 0.3 s after the acne step starts, and then it is hidden.
		Lv8_GM_Mat.ins.actionNanMun();
		yield return new WaitForSeconds(0.3f);
        particle_done.SetActive(false);
	}
}
