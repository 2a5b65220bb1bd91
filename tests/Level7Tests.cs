/*
 * Builds the whole Level 7 hospital scene in the constructor and plays it with timed drags and
 * taps, from the patient's speech to the syrup cup. The tools start disabled above the screen, and
 * Lv7_GM_Game holds each tool with the point it comes to rest at; the targets they are dragged
 * onto are separate objects, several in threes, each with its own stt. Every component made
 * through Item or Tip, or added by hand, is collected in made and filled in one pass after all
 * references are wired; the popups and the bandage are hidden only after that.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Level 7: the hospital, played by taps and drags from Lv7_NhanVat.Start.</summary>
public class Level7Tests : LevelScene
{
	/// <summary>
	/// Components filled together at the end of the constructor, after every cross-reference is
	/// set.
	/// </summary>
	readonly List<Component> made = new List<Component>();
	readonly Lv7_KeoNhip nhip;
	readonly Lv7_Col_Nhip tip;
	readonly Lv7_VaChamNhip[] splinters = new Lv7_VaChamNhip[3];
	readonly Lv7_VaChamDia dish;
	readonly Lv7_Button_CoiGiay paper;
	readonly Lv7_KeoMayXQuang xray;
	readonly Lv7_VaChamMayXQuang xrayTarget;
	readonly Lv7_KeoKhanLau cotton;
	readonly Lv7_VaChamKhanLau[] spots = new Lv7_VaChamKhanLau[3];
	readonly Lv7_KeoLoThuoc spray;
	readonly Lv7_VaChamLoThuoc[] sprayed = new Lv7_VaChamLoThuoc[3];
	readonly Lv7_KeoBangChan roll, bandage;
	readonly Lv7_VaChamCuonBang rollTarget;
	readonly Lv7_VaChamBangChan leg;
	readonly Lv7_KeoNhietKe thermometer;
	readonly Lv7_VaChamNhietKe forehead;
	readonly Lv7_KeoKhan towel;
	readonly Lv7_VaChamGiotNuoc drops;
	readonly Lv7_Button_LoSiro syrup;
	readonly Lv7_KeoDoPhaChe[] items = new Lv7_KeoDoPhaChe[3];
	readonly Lv7_VaChamDoPhaChe beaker;
	readonly Lv7_Button_OngNghiem tube;
	readonly Lv7_Button_UongThuoc cup;
	/// <summary>
	/// Tools are dropped one unit above a target so their tip, one unit below the tool, lands on
	/// it: for a splinter at (-6, -2) the tweezers go to (-6, -1) and their tip to (-6, -2).
	/// </summary>
	static readonly Vector3 up = new Vector3(0f, 1f, 0f);

	/// <summary>A touchable object carrying T, tagged, with a kinematic body if it is a tool; filled once the scene is built.</summary>
	T Item<T>(string name, float x, float y, string tag = "Untagged", bool body = false, bool on = true) where T : Behaviour, new()
	{
		T t = Touchable<T>(name, x, y);
		t.tag = tag;
		if (body) t.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
		// With on false the behaviour starts disabled, as it does for every tool that waits off
		// screen.
		t.enabled = on;
		made.Add(t);
		return t;
	}

	static T Shut<T>(T button) where T : Component
	{
		// Only turns the collider off; the object is filled later with the rest of made.
		button.GetComponent<Collider2D>().enabled = false;
		return button;
	}

	/// <summary>A collider child one unit below a tool: the tip that touches the targets.</summary>
	T Tip<T>(Component tool, string name, string tag) where T : Behaviour, new()
	{
		// Built through Item, so the tip is tagged and filled with the others.
		T t = Item<T>(name, tool.transform.position.x, tool.transform.position.y - 1f, tag);
		t.transform.SetParent(tool.transform);
		return t;
	}

	public Level7Tests()
	{
		// The patient speaks its clip first; its controller's first clip times each reaction.
		Lv7_NhanVat nv = Make<Lv7_NhanVat>("nhan_vat", 0f, -4f);
		Animator anim = Talker(nv.gameObject);
		nv.gameObject.AddComponent<AudioSource>().clip = Clip(2f);
		Lv7_GM_Game gm = Make<Lv7_GM_Game>("GM_Game");
		gm.nhan_vat = nv.gameObject;

		// 1. Tweezers, three splinters and the dish; the tools wait off screen above their places.
		nhip = Item<Lv7_KeoNhip>("nhip", 0f, 7f, on: false);
		tip = Tip<Lv7_Col_Nhip>(nhip, "dau_nhip", "lv7_nhip");
		tip.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
		// The tweezers and their tip point at each other; mieng_go is the single hidden object
		// shown while a splinter is held.
		nhip.colNhip = tip; tip.nhip = nhip; tip.helpItem = Gos(3, false); tip.mieng_go = Gos(1, false)[0];
		dish = Item<Lv7_VaChamDia>("dia_to", 9.5f, 0f);
		dish.nhip = nhip.gameObject; dish.go_tren_dia = Gos(3, false);
		// Three splinters at x -6, -4 and -2, with stt 0 to 2.
		for (int i = 0; i < 3; i++) (splinters[i] = Item<Lv7_VaChamNhip>("go", -6f + 2 * i, -2f)).stt = i;
		gm.nhip = nhip.gameObject; gm.trans_nhip_origin = Pt(0f, 3f);
		gm.dia_to = dish.gameObject; gm.trans_dia_to = Pt(6f, 0f);
		// 2-3. The paper, then the X-ray.
		gm.giay = (paper = Shut(Item<Lv7_Button_CoiGiay>("giay", 4f, 3f))).gameObject;
		xray = Item<Lv7_KeoMayXQuang>("may_xquang", -6f, 7f, "lv7_xquang", true, false);
		gm.may_xquang = xray.gameObject; gm.trans_may_xquang = Pt(-6f, 3f);
		xrayTarget = Item<Lv7_VaChamMayXQuang>("vc_xquang", -3f, 0f);
		// The X-ray target drives the patient's Animator that Talker returned.
		xrayTarget.nhan_vat = anim; xrayTarget.anh_chan_gay = Gos(2);
		// 4. Cotton and its spots.
		cotton = Item<Lv7_KeoKhanLau>("bong_con", -2f, 7f, "lv7_khan_lau", true, false);
		cotton.helpAction = Gos(3, false);
		gm.bong_con = cotton.gameObject; gm.trans_bong_con = Pt(-2f, 4f);
		for (int i = 0; i < 3; i++)
		{
			Lv7_VaChamKhanLau s = spots[i] = Item<Lv7_VaChamKhanLau>("vet_ban", -1f + 2 * i, 0f);
			s.stt = i; s.khan_lau = cotton; s.f_color = 0.1f; s.ren = s.gameObject.AddComponent<SpriteRenderer>();
		}
		// 5. The spray bottle (Lv7_LoThuoc on it) with its nozzle, and three spots.
		spray = Item<Lv7_KeoLoThuoc>("boi_thuoc", -6f, 7f, body: true, on: false);
		// The nozzle is the bottle's tip; Lv7_LoThuoc sits on the same object as the drag script
		// and points back to it.
		Animator nozzle = Tip<Animator>(spray, "lo_thuoc", "lv7_lo_thuoc");
		Lv7_LoThuoc lo = spray.gameObject.AddComponent<Lv7_LoThuoc>();
		lo.LoThuocObj = spray.gameObject; lo.lo_thuoc = nozzle.gameObject; lo.helpAction = Gos(3, false);
		made.Add(lo);
		// The chained assignment gives the GM and Lv7_LoThuoc the same rest point for the bottle.
		gm.boi_thuoc = spray.gameObject; gm.trans_boi_thuoc = lo.trans_lo_thuoc = Pt(-6f, 3f);
		for (int i = 0; i < 3; i++)
		{
			Lv7_VaChamLoThuoc s = sprayed[i] = Item<Lv7_VaChamLoThuoc>("vet_nut", -4f + 2 * i, -2f);
			// Each sprayed spot has its move point at its own x and y -0.5.
			s.stt = i; s.trans_move = Pt(s.transform.position.x, -0.5f);
		}
		// 6. The roll, its target, and the bandage popup.
		roll = Item<Lv7_KeoBangChan>("cuon_bang", 2f, 7f, "lv7_cuon_bang", true, false);
		roll.gameObject.AddComponent<Animation>();
		gm.cuon_bang = roll.gameObject; gm.trans_cuon_bang = Pt(2f, 4f);
		Lv7_Popup_BangChan pb = Make<Lv7_Popup_BangChan>("popup_bangchan");
		made.Add(pb);
		rollTarget = Item<Lv7_VaChamCuonBang>("vc_cuon_bang", 5f, 2f);
		rollTarget.popup_bangchan = pb.gameObject;
		// The bandage belongs to the popup, which hands it over along with the leg target.
		pb.bang_chan = (bandage = Item<Lv7_KeoBangChan>("bang_chan", 0f, 7f, "lv7_bangchan", on: false)).gameObject;
		bandage.gameObject.AddComponent<Animation>();
		pb.vc_bangchan = (leg = Item<Lv7_VaChamBangChan>("vc_bangchan", 1f, -3f)).gameObject;
		// The leg's move point is the leg's own transform.
		leg.trans_move = leg.transform; pb.trans_bangchan = Pt(0f, 4f);
		// 7. The thermometer with its tip, and the forehead.
		thermometer = Item<Lv7_KeoNhietKe>("nhiet_ke", 4f, 7f, body: true, on: false);
		thermometer.gameObject.AddComponent<Animator>().enabled = false;
		Tip<Animator>(thermometer, "dau_nhiet_ke", "lv7_nhiet_ke");
		gm.nhiet_ke = thermometer.gameObject; gm.trans_nhiet_ke = Pt(4f, 4f);
		forehead = Item<Lv7_VaChamNhietKe>("vc_nhiet_ke", -3f, 1f);
		forehead.trans_move = Pt(-3f, 2f);
		forehead.giot_nuoc = Gos(3, false);
		// 8. The towel and the drops it wipes.
		towel = Item<Lv7_KeoKhan>("khan_lau", -4f, 7f, "lv7_khan_lau", true, false);
		gm.khan_lau = towel.gameObject; gm.trans_khan_lau = Pt(-4f, 4f);
		drops = Item<Lv7_VaChamGiotNuoc>("vc_giot_nuoc", -7.5f, 1f);
		// The drops are the very array forehead.giot_nuoc holds, so the drops the thermometer
		// brings out are the ones the towel wipes.
		drops.objHihe = forehead.giot_nuoc;
		foreach (GameObject d in drops.objHihe) d.AddComponent<SpriteRenderer>();
		// 9-11. The syrup, the mixing popup, the tube and the cup.
		Lv7_Popup_PhaChe pp = Make<Lv7_Popup_PhaChe>("popup_phache");
		made.Add(pp);
		syrup = Shut(Item<Lv7_Button_LoSiro>("lo_siro", 8f, -2f));
		syrup.gameObject.AddComponent<Animation>();
		syrup.popup_phache = pp.gameObject; gm.lo_siro = syrup.gameObject;
		pp.help_keo_do_pha_che = Gos(3, false); pp.item = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			items[i] = Item<Lv7_KeoDoPhaChe>("do_pha_che", -2f + 2 * i, 2f, "lv7_do_pha_che", on: false);
			items[i].stt = i; pp.item[i] = items[i].gameObject;
		}
		pp.vc_binh_nghiem = (beaker = Item<Lv7_VaChamDoPhaChe>("vc_binh_nghiem", 0f, -0.5f)).gameObject;
		beaker.trans_up = Pt(0f, 0.5f); beaker.trans_down = beaker.transform;
		// The third mixing item's own transform is the beaker's origin point for it.
		beaker.trans_mat_ong_origin = items[2].transform; beaker.trans_mat_ong_move = Pt(1f, 0.5f);
		tube = Shut(Item<Lv7_Button_OngNghiem>("ong_nghiem", 4f, -2f, on: false));
		tube.gameObject.AddComponent<Animator>().enabled = false;
		tube.trans_binh = Pt(4f, -1f); tube.trans_binh_move = Pt(3f, 0f); tube.trans_coc = Pt(5f, -1f);
		beaker.ong_nghiem = tube.gameObject;
		cup = Shut(Item<Lv7_Button_UongThuoc>("coc", 6f, 1f));
		// coc[0] is the empty cup sprite and coc[1] the cup to drink, which starts transparent.
		tube.coc = new[] { Make<SpriteRenderer>("coc_rong").gameObject, cup.gameObject };
		cup.gameObject.AddComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);

		// Every collected component is filled, then the GM; only afterwards are both popups and
		// the bandage hidden.
		foreach (Component c in made) Fill(c);
		Fill(gm);
		pb.gameObject.SetActive(false);
		bandage.gameObject.SetActive(false);
		pp.gameObject.SetActive(false);
	}

	/// <summary>A drag, then the time the tool needs to slide back if nothing took it.</summary>
	static void Put(Component item, Vector3 to, float hold = 0.2f)
	{
		Drag(item.gameObject, to, hold);
		Run(0.4f);
	}

	[Fact]
	public void Level7_PlaysFromTheSpeechToTheSyrupCup()
	{
		Run(2.6f);
		foreach (Lv7_VaChamNhip s in splinters)
		{
			// Each splinter is taken to the dish before the next one is touched, since the
			// tweezers take one only when empty.
			Put(nhip, s.transform.position + up);
			Put(nhip, dish.transform.position + up);
		}
		Run(0.6f);
		Tap(paper.gameObject);
		Run(2.1f);
		Put(xray, xrayTarget.transform.position);
		Run(5.1f);
		// The cotton is held 2.5 s on each spot before release.
		foreach (Lv7_VaChamKhanLau s in spots) Put(cotton, s.transform.position, 2.5f);
		Run(1.1f);
		// Each sprayed spot gets 4.1 s after its drop before the next one.
		foreach (Lv7_VaChamLoThuoc s in sprayed) { Put(spray, s.transform.position + up); Run(4.1f); }
		Run(1.1f);
		Put(roll, rollTarget.transform.position);
		Run(1.5f);
		Put(bandage, leg.transform.position);
		Run(5.3f);
		Put(thermometer, forehead.transform.position + up);
		Run(7.6f);
		// The towel is held 3.6 s on the drops.
		Put(towel, drops.transform.position, 3.6f);
		Run(1.1f);
		Tap(syrup.gameObject);
		Run(1.3f);
		foreach (Lv7_KeoDoPhaChe item in items) { Put(item, beaker.transform.position); Run(2.6f); }
		Tap(tube.gameObject);
		Run(5.1f);
		Tap(tube.gameObject);
		Run(5.9f);
		// After the second tap on the tube the empty cup is transparent and the cup to drink is
		// opaque.
		Assert.Equal(0f, tube.coc[0].GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(1f, cup.GetComponent<SpriteRenderer>().color.a);
		Tap(cup.gameObject);
		Run(3.9f);
		// Drinking fades the cup back to alpha 0, and the level is complete.
		Assert.Equal(0f, cup.GetComponent<SpriteRenderer>().color.a);
		AssertCompleted();
	}

	[Fact]
	public void TheTweezers_TakeASplinterOnlyWhenEmpty_AndDropOnlyWhenFull()
	{
		Run(2.6f);
		Put(nhip, splinters[0].transform.position + up);
		Assert.True(splinters[0] == null);
		Assert.True(tip.mieng_go.activeSelf);

		Put(nhip, splinters[1].transform.position + up);
		// With a splinter already held, touching splinter 1 leaves it in place with its collider
		// on.
		Assert.True(splinters[1] != null);
		Assert.True(splinters[1].GetComponent<Collider2D>().enabled);

		Put(nhip, dish.transform.position + up);
		Assert.False(tip.mieng_go.activeSelf);
		// A second drop with empty tweezers adds nothing: only the first dish slot shows.
		Put(nhip, dish.transform.position + up);
		Assert.True(dish.go_tren_dia[0].activeSelf);
		Assert.False(dish.go_tren_dia[1].activeSelf);

		Put(nhip, splinters[1].transform.position + up);
		// Once emptied, the tweezers can take splinter 1.
		Assert.True(splinters[1] == null);
		Assert.True(tip.mieng_go.activeSelf);
	}
}
