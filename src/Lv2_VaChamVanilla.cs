/*
 * Handles adding vanilla when a "lv2_vanilla" object enters. The object tilts to 107° and moves
 * over the bowl, then plays its animator and particles for 3 s. It reports doneAction and returns
 * home. After its draw order is restored, Lv2_GM_Action runs actionDoDuong.
 */
using System.Collections;
using UnityEngine;

public class Lv2_VaChamVanilla : MonoBehaviour
{
	public GameObject particle_vanilla;

	public Transform trans_move;

	public Transform trans_origin;

	private void Start()
	{
	}

	private void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.tag == "lv2_vanilla")
		{
			StartCoroutine(_DoVanilla(col.gameObject));
		}
	}

	private IEnumerator _DoVanilla(GameObject col)
	{
		GetComponent<Collider2D>().enabled = false;
		col.GetComponent<Collider2D>().enabled = false;
		col.GetComponent<Lv2_KeoSubVatPham>().hideHelp();
		col.GetComponent<Lv2_KeoSubVatPham>().enabled = false;
		// The 0.3 s tilt finishes before the 0.5 s move; the wait follows the longer one.
		iTween.RotateTo(col, iTween.Hash("rotation", new Vector3(0f, 0f, 107f), "time", 0.3f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(col, iTween.Hash("position", trans_move.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		col.GetComponent<Animator>().enabled = true;
		particle_vanilla.SetActive(true);
		yield return new WaitForSeconds(3f);
		Lv2_NhanVat.ins.doneAction();
		particle_vanilla.SetActive(false);
		col.GetComponent<Animator>().enabled = false;
		iTween.MoveTo(col, iTween.Hash("position", trans_origin.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(col, iTween.Hash("rotation", new Vector3(0f, 0f, 0f), "time", 0.5f, "easetype", iTween.EaseType.linear));
		AudioManager.ins.PlayMusic("ui", 1);
		yield return new WaitForSeconds(0.4f);
		// Restored only after 0.4 s, once the 0.5 s return is nearly done, with a further 0.3 s
		// before the next step.
		col.GetComponent<Lv2_KeoSubVatPham>().setOrder();
		yield return new WaitForSeconds(0.3f);
		Lv2_GM_Action.ins.actionDoDuong();
	}
}
