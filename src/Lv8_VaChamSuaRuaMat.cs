/*
 * Runs the cleanser step when the bottle touches. The lid slides away and hides. The bottle then
 * visits each point in trans_move, plays its animation and fades in the matching cleanser layer.
 * Afterwards it returns, is destroyed and the sponge step starts.
 */
using UnityEngine;
using System.Collections;

public class Lv8_VaChamSuaRuaMat : MonoBehaviour {

	public GameObject nap_sua_rua_mat;
    public GameObject hieu_ung;
    public GameObject[] sua_rua_mat;
    public Transform trans_move_nap;
    public Transform trans_origin;
    public Transform[] trans_move;

    bool isDone;
    Animator anim;

	void OnTriggerEnter2D(Collider2D col){
        if (col.gameObject.tag == "lv8_sua_rua_mat" && !isDone)
        {
            StartCoroutine(_doSuaRuaMat(col.gameObject));
        }
    }

	IEnumerator _doSuaRuaMat(GameObject col){

        // isDone and the disabled collider are set before the first yield, so repeated contacts do
        // nothing.
        isDone = true;
        GetComponent<Collider2D>().enabled = false;
        col.GetComponent<Lv8_KeoVatPham>().enabled = false;
        col.GetComponent<Lv8_KeoVatPham>().hideHelp();
        // The bottle must have an Animator, which the loop turns on and off at each point.
        anim = col.GetComponent<Animator>();
        
		AudioManager.ins.PlayMusic("ui",1);
		iTween.MoveTo(nap_sua_rua_mat,iTween.Hash("position",trans_move_nap.position,"time",0.3f,"easetype",iTween.EaseType.easeOutQuad));
		yield return new WaitForSeconds(0.3f);
		nap_sua_rua_mat.SetActive(false);
       
        // trans_move and sua_rua_mat are index-aligned. Each point takes 0.5 s to move and 1.2 s
        // to fade, so 2 points take 3.4 s.
        for (int i = 0; i < trans_move.Length; i++)
        {
			iTween.MoveTo(col,iTween.Hash("position",trans_move[i].position,"time",0.5f,"easetype",iTween.EaseType.easeOutQuad));
			yield return new WaitForSeconds(0.5f);
            
            anim.enabled = true;
            hieu_ung.SetActive(true);
            iTween.ColorTo(sua_rua_mat[i],iTween.Hash("a",1f,"time",1.2f));
            yield return new WaitForSeconds(1.2f);
            AudioManager.ins.PlaySingle("done", 0, false);
            anim.enabled = false;
            hieu_ung.SetActive(false);
        }
		yield return new WaitForSeconds(0.3f);

        GM_Particle.ins.showParticle(0, transform);
        AudioManager.ins.PlayMusic("ui",1);
		iTween.MoveTo(col,iTween.Hash("position",trans_origin.position,"time",0.5f,"easetype",iTween.EaseType.easeOutQuad));
		AudioManager.ins.PlayMusic("ui",1);
		yield return new WaitForSeconds(0.5f);
        // The bottle is destroyed only after its 0.5 s return tween has had time to run.
        Destroy(col);
        Lv8_GM_Mat.ins.actionBotBien();
    }
}
