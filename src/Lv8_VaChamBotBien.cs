/*
 * The sponge wipes the face while it stays in contact. Each physics step of contact raises the
 * face renderer's alpha and fades out the dirt and the cleanser layers. When the face alpha
 * reaches 1, the sponge is locked, slid back and the tap step starts. The effect is shown on enter
 * and hidden on exit.
 */
using UnityEngine;
using System.Collections;

public class Lv8_VaChamBotBien : MonoBehaviour {

	public GameObject hieu_ung;
	public Renderer ren;
	public Renderer ren_vetban;
	public Renderer[] sua_rua_mat;
	public Transform trans_bot_bien;
	float time;
	bool isDone;

    void Start () {
		
	}

	void OnTriggerEnter2D(Collider2D col){
        if (col.gameObject.tag == "lv8_bot_bien" && !isDone)
        {
            col.GetComponent<Lv8_KeoBotBien>().hideHelp();
            hieu_ung.SetActive (true);
			AudioManager.ins.PlaySingle("effect",0,true);
		}
	}

	void OnTriggerStay2D(Collider2D col){
		if(col.gameObject.tag == "lv8_bot_bien" && !isDone){
			// Alpha is 0 to 1 and rises by 1/255 per physics step, so this completes after about
			// 255 steps of contact.
			if(ren.material.color.a >= 1f && !isDone){
				StartCoroutine(_complete(col.gameObject));
			}
			else{
				Color tmp = ren.material.color;
				tmp.a += 1f / 255f;
				ren.material.color = tmp;

				Color tmp1 = ren_vetban.material.color;
				// Dirt drops 0.03 per step, so it is gone well before the colour is full.
				tmp1.a -= 0.03f;
				ren_vetban.material.color = tmp1;

				// Every cleanser renderer gets a colour taken from element 0, so they all fade in
				// step. The array must not be empty.
				Color tmp2 = sua_rua_mat[0].material.color;
				tmp2.a -= 1f / 255f;
				for(int i = 0; i < sua_rua_mat.Length;i++){
					sua_rua_mat[i].material.color = tmp2;
				}
			}
		}
	}

	void OnTriggerExit2D(Collider2D other){
		if(other.gameObject.tag == "lv8_bot_bien"){
			hieu_ung.SetActive(false);
		}
	}

	IEnumerator _complete(GameObject col){

		// isDone is set before the first yield, so further stay calls in this same contact do
		// nothing.
		isDone = true;
		col.gameObject.GetComponent<Lv8_KeoBotBien>().enabled = false;
		AudioManager.ins.PlayMusic("ui",1);
			iTween.MoveTo(col,iTween.Hash("position",trans_bot_bien.position,"time",0.5f,"easetype",iTween.EaseType.easeOutQuad));
		GetComponent<Collider2D>().enabled = false;
		// hieu_ung is destroyed here, so the exit handler must not run on it after completion;
		// turning off the collider just above keeps it from running.
		Destroy(hieu_ung);
		AudioManager.ins.PlayMusic("done",0);

        GM_Particle.ins.showParticle(0, transform);
        yield return new WaitForSeconds(0.5f);
        Lv8_GM_Mat.ins.actionVoiNuoc();
    }
}
