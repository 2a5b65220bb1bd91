/*
 * While the tap touches the face, each physics step lowers the alpha of the given renderer. Once
 * the alpha is 0 or below, the tap is locked, slid back and the cream step begins.
 */
using UnityEngine;
using System.Collections;

public class Lv8_VaChamVoiNuoc : MonoBehaviour {

	public GameObject voi_nuoc;
	public Renderer ren;
	public GameObject hieu_ung;
	public Transform trans_voi_nuoc;
    bool isDone;

    void Start()
    {
		
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv8_voi_nuoc" && !isDone)
        {
            // Touching the face only hides the tap's help. The fading happens in the stay handler.
            voi_nuoc.GetComponent<Lv8_KeoVoiNuoc>().hideHelp();
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv8_voi_nuoc" && !isDone)
        {
            if (ren.material.color.a <= 0f && !isDone)
            {
                StartCoroutine(_complete(col.gameObject));
            }
            else
            {
                Color tmp = ren.material.color;
                // The alpha drops by 2 per step, so from 1 it goes to -1 after one step and the
                // next stay call completes.
                tmp.a -= 2;
                Debug.Log(tmp.a);
                ren.material.color = tmp;
            }
        }
    }

    IEnumerator _complete(GameObject col)
    {
        // isDone is set before the first yield, so later stay calls in the same contact do
        // nothing.
        isDone = true;
        GetComponent<Collider2D>().enabled = false;
        voi_nuoc.gameObject.GetComponent<Lv8_KeoVoiNuoc>().enabled = false;
        Destroy(hieu_ung);
        AudioManager.ins.PlayMusic("ui", 1);
        iTween.MoveTo(voi_nuoc, iTween.Hash("position", trans_voi_nuoc.position, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuad));
        Lv8_NhanVat.ins.doneAction();
        GM_Particle.ins.showParticle(0, transform);
        yield return new WaitForSeconds(0.5f);
        Lv8_GM_Mat.ins.actionKemDuongDa();
	}
}
