/*
 * On the first entry of an object tagged "lv1_dong_phuc", it hides ao_tam, shows ao and vay,
 * destroys the entering object and plays particle 2, then calls Lv1_GM_Canh_2.actionNuocHoaHong
 * after 1.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv1_VaChamDongPhuc : MonoBehaviour {
    public GameObject ao_tam;
    public GameObject ao;
    public GameObject vay;

    private bool isDone;


    
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv1_dong_phuc" && !isDone)
        {
            StartCoroutine(_Done(col.gameObject));
        }
    }
    private IEnumerator _Done(GameObject col)
    {
        // isDone and the disabled collider together keep the swap from running a second time.
        isDone = true;

        gameObject.GetComponent<Collider2D>().enabled       = false;

        ao_tam.SetActive(false);
        ao.SetActive(true);
        vay.SetActive(true);
        
        Destroy(col.gameObject);

        GM_Particle.ins.showParticle(2, transform);
        Lv1_NhanVat.ins.doneAction();

        yield return new WaitForSeconds(1.5f);
        Lv1_GM_Canh_2.ins.actionNuocHoaHong();
    }
}
