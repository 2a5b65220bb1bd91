/*
 * When the object tagged lv4_nhan_vat enters this trigger, its drag script is disabled and it
 * moves to this object's position while shrinking to zero over 1.5 s. Sound and particle then
 * play, and Lv4_XeBuzz.XeToiTruong starts the drive.
 */
using UnityEngine;
using System.Collections;

public class Lv4_VaChamXe : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv4_nhan_vat")
        {
            StartCoroutine(_DiChuyenVaoXe(col.gameObject));
        }
    }

    IEnumerator _DiChuyenVaoXe(GameObject col)
    {
        // The trigger disables itself so that a second entry can't start the move again.
        gameObject.GetComponent<Collider2D>().enabled = false;
        col.gameObject.GetComponent<Lv4_KeoNhanVatVaoXe>().enabled = false;
        iTween.MoveTo(col.gameObject, iTween.Hash("position", transform.position, "time", 1.5f, "easetype", iTween.EaseType.easeInSine));
        // Scaling to zero makes the character vanish into the car; Lv4_XeBuzz scales it back to 1
        // when it gets out.
        iTween.ScaleTo(col.gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 1.5f, "easetype", iTween.EaseType.easeInSine));
        // phat am thanh xe di chuyen
        AudioManager.ins.PlayMusic("ui", 5);
        yield return new WaitForSeconds(1.5f);
        // phat am thanh va cham - hien particle - ket thuc xe 
        AudioManager.ins.PlaySingle("done", 0, false);
        GM_Particle.ins.showParticle(0, this.transform);
        yield return new WaitForSeconds(0.5f);
        Lv4_XeBuzz.ins.XeToiTruong();
    }
}
