/*
 * Reacts to three tags entering the plate's trigger. For a "lv2_mieng_banh" piece, it hides and
 * parks the piece at trans_banh_tren_chao and shows mieng_banh[num]. The first piece leads to
 * actionLamLaiBanh, and any later piece turns off the stove fire and steam and leads to
 * actionLoSoCoLa. Chocolate and strawberry start _PhuGia with k = 0 or 1, which indexes the
 * parallel arrays trans_move, trans_end, trans_origin, particle_pg, phu_gia_canvas and
 * phu_gia_done. During the pour, FixedUpdate fills the canvas image chosen in img_canvas while
 * isRun is set.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Lv2_VaChamDiaBanh : MonoBehaviour
{
	public GameObject lua_bep;

	public GameObject particle_boc_hoi;

	public GameObject[] mieng_banh;

	public GameObject[] phu_gia_done;

	public Image[] phu_gia_canvas;

	public GameObject[] particle_pg;

	public Transform[] trans_origin;

	public Transform[] trans_move;

	public Transform[] trans_end;

	public Transform trans_banh_tren_chao;

	private int num;

	private bool isRun;

	/// <summary>
	/// Image that FixedUpdate fills; _PhuGia sets it before setting isRun.
	/// </summary>
	private Image img_canvas;

	private void FixedUpdate()
	{
		if (isRun)
		{
			// At a 0.02 s fixed step, 1 / 0.0063 ≈ 159 steps fill from 0 to 1, about 3.2 s, close
			// to the 3 s pour tween.
			img_canvas.fillAmount += 0.0063f;
			if (img_canvas.fillAmount >= 1f)
			{
				isRun = false;
			}
		}
	}

	private void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.tag == "lv2_mieng_banh")
		{
			GetComponent<Collider2D>().enabled = false;
			col.gameObject.GetComponent<Lv2_KeoBanhRaDia>().hideHelp();
			col.gameObject.GetComponent<Lv2_KeoBanhRaDia>().enabled = false;
			col.gameObject.SetActive(false);
			// The piece is moved while inactive, so it is already in place at the pan if other
			// code shows it again.
			col.gameObject.transform.position = trans_banh_tren_chao.position;
			GM_Particle.ins.showParticle(0, transform);
			Lv2_NhanVat.ins.doneAction();
			mieng_banh[num].SetActive(true);
			if (num == 0)
			{
				Lv2_GM_Action.ins.actionLamLaiBanh();
			}
			else
			{
				lua_bep.SetActive(false);
				particle_boc_hoi.SetActive(false);
				Lv2_GM_Action.ins.actionLoSoCoLa();
			}
			// num advances per placed piece and indexes mieng_banh, so the inspector array needs
			// an entry for every placement.
			num++;
		}
		else if (col.gameObject.tag == "lv2_socola")
		{
			StartCoroutine(_PhuGia(col.gameObject, 0));
		}
		else if (col.gameObject.tag == "lv2_dau_tay")
		{
			StartCoroutine(_PhuGia(col.gameObject, 1));
		}
	}

	private IEnumerator _PhuGia(GameObject col, int k)
	{
		GetComponent<Collider2D>().enabled = false;
		col.GetComponent<Collider2D>().enabled = false;
		col.GetComponent<Lv2_KeoVatPham>().hideHelp();
		col.GetComponent<Lv2_KeoVatPham>().enabled = false;
		iTween.MoveTo(col.gameObject, iTween.Hash("position", trans_move[k].position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(col.gameObject, iTween.Hash("rotation", trans_move[k].rotation.eulerAngles, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		particle_pg[k].SetActive(true);
		img_canvas = phu_gia_canvas[k];
		isRun = true;
		iTween.MoveTo(col.gameObject, iTween.Hash("position", trans_end[k].position, "time", 3f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(3f);
		Lv2_NhanVat.ins.doneAction();
		phu_gia_done[k].SetActive(true);
		phu_gia_canvas[k].gameObject.SetActive(false);
		GM_Particle.ins.showParticle(0, transform);
		particle_pg[k].SetActive(false);
		iTween.RotateTo(col.gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 0f), "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(col.gameObject, iTween.Hash("position", trans_origin[k].position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		// k 0 (chocolate) leads to the strawberry step; k 1 leads to eating.
		if (k == 0)
		{
			Lv2_GM_Action.ins.actionLoDauTay();
		}
		else
		{
			Lv2_GM_Action.ins.actionAnBanh();
		}
	}
}
