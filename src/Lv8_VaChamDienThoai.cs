/*
 * When an object tagged lv8_dien_thoai enters the trigger, runs a scripted exchange. It destroys
 * that object and nhan_vat_1, activates nhan_vat_2 and bounces chu_tiem_spa in. It shows dialog_nv
 * while nhan_vat_2 gets the noi trigger and clip[0] plays, then shows dialog_chu_spa while
 * chu_spa's Animator runs and clip[1] plays. It ends by calling
 * Lv8_GM_PhongTapMua.actionChuyenCanh.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv8_VaChamDienThoai : MonoBehaviour
{
    public GameObject nhan_vat_1;
    public Animator nhan_vat_2;
    public GameObject chu_tiem_spa;
    public GameObject chu_spa;
    public GameObject dialog_nv;
    public GameObject dialog_chu_spa;
    public AudioClip[] clip;
    /// <summary>
    /// Each dialog stays open for its clip's length, so clip must hold at least two entries.
    /// </summary>
    public AudioSource audio;
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "lv8_dien_thoai")
        {
            StartCoroutine(_NgheDienThoai(col.gameObject));
        }
    }

    IEnumerator _NgheDienThoai(GameObject col)
    {
        // The tagged object is destroyed first, so that same object cannot start the sequence a
        // second time.
        Destroy(col);
        Destroy(nhan_vat_1);
        nhan_vat_2.gameObject.SetActive(true);
        AudioManager.ins.PlaySingle("done", 0, false);
        // Stops whatever this source is playing before PlayAudioNV reuses it for the dialog clips.
        audio.Stop();
        iTween.MoveTo(chu_tiem_spa, iTween.Hash("x", 3.38f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
        yield return new WaitForSeconds(0.2f);
        AudioManager.ins.PlayMusic("ui", 1);
        yield return new WaitForSeconds(0.5f);
        AudioManager.ins.PlayMusic("ui", 4);
        iTween.ScaleTo(dialog_nv, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
        yield return new WaitForSeconds(0.5f);
        nhan_vat_2.SetTrigger("noi");
        PlayAudioNV(0);
        yield return new WaitForSeconds(clip[0].length);
        AudioManager.ins.PlayMusic("ui", 5);
        iTween.ScaleTo(dialog_nv, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0.3f, "easetype", iTween.EaseType.easeInOutBounce));
        yield return new WaitForSeconds(0.3f);
        nhan_vat_2.SetTrigger("dung");
        iTween.ScaleTo(dialog_chu_spa, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
        yield return new WaitForSeconds(0.5f);
        // animation choco nói
        chu_spa.GetComponent<Animator>().enabled = true;
        PlayAudioNV(1);
        yield return new WaitForSeconds(clip[1].length);
        AudioManager.ins.PlayMusic("ui", 5);
        iTween.ScaleTo(dialog_chu_spa, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0.3f, "easetype", iTween.EaseType.easeInOutBounce));
        // Disabling the Animator as the dialog closes stops chu_spa on whatever pose it had
        // reached.
        chu_spa.GetComponent<Animator>().enabled = false;
        yield return new WaitForSeconds(0.3f);
        Lv8_GM_PhongTapMua.ins.actionChuyenCanh();
    }

    void PlayAudioNV(int num)
    {
        // loop is forced off so each clip plays once, matching the waits on clip length in
        // _NgheDienThoai.
        audio.clip = clip[num];
        audio.loop = false;
        audio.Play();
    }
}
