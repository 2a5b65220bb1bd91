/*
 * When the hand collider touches, a scripted routine plays. The hand stops following the player
 * and visits each point in trans_move_ban_tay. At each point it plays its animation while the
 * matching cream object fades out, and the mask fades in over 10 s in parallel. Afterwards it
 * shows a particle, moves the hand off screen and calls actionXongHoi.
 */
using UnityEngine;
using System.Collections;

public class Lv8_VaChamBanTay : MonoBehaviour {

	public GameObject ban_tay;
    public Animator anim_ban_tay;
	public GameObject[] sua_duong_da;
	public GameObject mat_na_duong_da;
	public Transform[] trans_move_ban_tay;

	bool isDone;

    void Start () {
		
	}

	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag == "lv8_ban_tay" && !isDone){
			StartCoroutine(_xoaKem(col.gameObject));
		}
	}

	IEnumerator _xoaKem(GameObject col){
        // Turning off this collider is what blocks a second run, because isDone is never set here.
        GetComponent<Collider2D>().enabled = false;
        col.GetComponent<Lv8_KeoBanTay>().hideHelp();
        col.GetComponent<Lv8_KeoBanTay>().enabled = false;
        AudioManager.ins.PlaySingleLoop("effect",2);
		iTween.ColorTo(mat_na_duong_da,iTween.Hash("a",1f,"time",10f));
		// trans_move_ban_tay and sua_duong_da are index-aligned. Each point takes 0.5 s to move
		// and 1.5 s to fade, so 3 points take 6 s.
		for(int i = 0;i<trans_move_ban_tay.Length;i++){
			iTween.MoveTo(ban_tay,iTween.Hash("position",trans_move_ban_tay[i].position,"time",0.5f,"easetype",iTween.EaseType.easeOutQuad));
			yield return new WaitForSeconds(0.5f);
            anim_ban_tay.enabled = true;
			
			iTween.ColorTo(sua_duong_da[i],iTween.Hash("a",0f,"time",1.5f));

            yield return new WaitForSeconds(1.5f);
            AudioManager.ins.PlaySingle("effect", 3, false);
            anim_ban_tay.enabled = false;
        }
        AudioManager.ins.StopSingle("effect",2);
		
		yield return new WaitForSeconds(0.3f);
        GM_Particle.ins.showParticle(0, transform);
        AudioManager.ins.PlaySingle("done", 0, false);
        AudioManager.ins.PlayMusic("ui",1);
		// Only y is tweened, to -5, which moves the hand down out of the scene.
		iTween.MoveTo(ban_tay,iTween.Hash("y",-5f,"time",0.5f,"easetype",iTween.EaseType.easeOutQuad));
		yield return new WaitForSeconds(0.5f);
        Lv8_GM_Mat.ins.actionXongHoi();
	}
}
