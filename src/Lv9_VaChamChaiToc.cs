/*
 * Counts entries of an "lv9_luoc" object into this trigger. Each entry spawns a TocRoi clone that
 * is destroyed 1.5 s later, and the 18th entry ends the step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lv9_VaChamChaiToc : MonoBehaviour {
	public GameObject ac_chai_toc, helpItem, particle_done;
	public Transform trans_origin;
    private bool isDone;
    private GameObject toc_roi;
    private Vector3 pos_toc;
    private int num;


    void Start() {
		toc_roi = Resources.Load("TocRoi") as GameObject;
    }

	void OnTriggerEnter2D(Collider2D col) {
        if (col.gameObject.tag == "lv9_luoc" && isDone == false) {
			AudioManager.ins.PlaySingle("effect", 0, true);
			helpItem.SetActive(false);
			pos_toc = col.gameObject.transform.position;
			// Moving the loaded prefab before Instantiate places the clone 0.764 units left of the
			// entering object, so an object at x 1.0 gives a clone at x 0.236.
			toc_roi.transform.position = new Vector3(pos_toc.x - 0.764f, pos_toc.y, pos_toc.z);
			GameObject go = Instantiate(toc_roi);
			Destroy(go, 1.5f);
			_checkDone(col.gameObject);
        }
    }

	private void _checkDone(GameObject col) {

		num++;

		if (num == 18) {
			StartCoroutine(_Complete(col));
		}
	}

	/// <summary>
	/// isDone and the disabled collider stop further counting. ac_chai_toc returns to trans_origin
	/// and is destroyed, then actionDauGoi runs; this object lives on, so particle_done is still
	/// hidden 1.5 s later.
	/// </summary>
	IEnumerator _Complete(GameObject col) {

		this.gameObject.GetComponent<Collider2D>().enabled = false;

		isDone = true;
		ac_chai_toc.GetComponent<Lv9_KeoChaiToc>().enabled = false;
        AudioManager.ins.PlaySingle("done", 0, false);
		AudioManager.ins.HoanThanhAction();
		Lv9_NhanVat.ins.doneAction();
		particle_done.SetActive(true);
		iTween.MoveTo(ac_chai_toc, iTween.Hash(
            "position", trans_origin.position,
            "time", 0.5f,
            "easetype", iTween.EaseType.linear
        ));
        yield return new WaitForSeconds(0.5f);
		Destroy(ac_chai_toc);

		Lv9_GM_UI.ins.actionDauGoi();
		yield return new WaitForSeconds(1.5f);
		particle_done.SetActive(false);
	}
}
