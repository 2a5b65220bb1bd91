/*
 * Each acne spot fades while the tool stays on it. At about 0.012 alpha per physics step, a spot
 * starting at 1 reaches 0 after 84 steps. On the next step it reports its stt once, hides the
 * effect and destroys itself.
 */
using UnityEngine;

public class Lv8_VaChamNanMun : MonoBehaviour {

	public GameObject hieu_ung;
	public int stt;
	float time;
	bool isDone;
	Renderer ren;

    // Use this for initialization
    void Start () {
		ren = gameObject.GetComponent<Renderer>();
	}

	void OnTriggerEnter2D(Collider2D col){
        if (col.gameObject.tag == "lv8_nan_mun" && !isDone)
        {
            // Touching any spot hides the help markers. checkDone later shows the next one.
            Lv8_NanMun.ins.hideHelp();
            hieu_ung.SetActive (true);
			AudioManager.ins.PlaySingle("effect",1,true);
		}
	}

	void OnTriggerStay2D(Collider2D col){
		if(col.gameObject.tag == "lv8_nan_mun" && !isDone){
			if(ren.material.color.a <= 0f && !isDone){
				
				// isDone is set before checkDone, so this spot cannot be counted twice.
				isDone = true;
				Lv8_NanMun.ins.checkDone(stt);
				GetComponent<Collider2D>().enabled = false;
				hieu_ung.SetActive(false);
				AudioManager.ins.PlayMusic("done",0);

                GM_Particle.ins.showParticle(2, transform);
                Destroy(gameObject);
			}
			else{
				Color tmp = ren.material.color;
				tmp.a -= 0.012f;
				ren.material.color = tmp;
			}
		}
	}

	void OnTriggerExit2D(Collider2D other){
		if(other.gameObject.tag == "lv8_nan_mun"){
            hieu_ung.SetActive (false);
        }
	}
}
