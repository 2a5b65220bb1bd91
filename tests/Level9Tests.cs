/*
 * Plays the level 9 salon from the first cut to the last style, and checks that each lock of hair
 * is counted only once. xUnit creates a new instance for each test, so the constructor builds the
 * same scene each time. It builds the tools, their drop spots on the head, the 17 locks and the
 * three hidden popups. The tests then run time, sweep and drag the tools in order, and assert
 * which tool's collider or script is on at each stage.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Level 9: the hair salon, from the cut to the bow.</summary>
public class Level9Tests : Lv8to10Scene
{
	Lv9_GM_UI ui;
	static readonly Vector3 head = new Vector3(-3f, 0f, 0f);
	GameObject keo, chaiToc, dauGoi, voiNuoc, maySay, banTay;
	GameObject[] locks, pick;

	public Level9Tests()
	{
		// Registers an object as the resource "TocRoi" before anything in the scene is built.
		Host.AddResource("TocRoi", new GameObject("TocRoi"));
		GameObject nv = Obj("nhan_vat", -3f, -2f, typeof(AudioSource));
		nv.GetComponent<AudioSource>().clip = Clip(1f);
		Talker(nv);
		nv.AddComponent<Lv9_NhanVat>();

		ui = Make<Lv9_GM_UI>("GM_UI");
		ui.UI_ICON = Objs("ui_icon", 8);
		GameObject Icon(string name) { return Obj(name, 0f, 0f, typeof(Animation)); }
		ui.icon_keo = Icon("icon_keo"); ui.icon_chaitoc = Icon("icon_chaitoc"); ui.icon_dau_goi = Icon("icon_dau_goi");
		ui.icon_voi_nuoc = Icon("icon_voi_nuoc"); ui.icon_may_say = Icon("icon_may_say");
		ui.keo = keo = Tool("keo", -4f, "lv9_keo");
		Ready(keo.AddComponent<Lv9_KeoCatToc>()).icon = ui.icon_keo;
		ui.chai_toc = chaiToc = Tool("chai_toc", -3f, "lv9_luoc");
		Ready(chaiToc.AddComponent<Lv9_KeoChaiToc>()).icon = ui.icon_chaitoc;
		ui.dau_goi = dauGoi = Tool("dau_goi", -2f, "lv9_dau_goi", typeof(Animator));
		Ready(dauGoi.AddComponent<Lv9_KeoDauGoi>()).icon = ui.icon_dau_goi;
		ui.voi_nuoc = voiNuoc = Tool("voi_nuoc", -1f, null);
		Lv9_KeoVoiNuoc tap = voiNuoc.AddComponent<Lv9_KeoVoiNuoc>();
		tap.col = Held(voiNuoc, "lv9_voi_nuoc");
		tap.icon = ui.icon_voi_nuoc;
		Ready(tap);
		ui.may_say = maySay = Tool("may_say", 0f, null);
		Lv9_KeoMaySay dryer = maySay.AddComponent<Lv9_KeoMaySay>();
		dryer.col = Held(maySay, "lv9_may_say");
		dryer.icon = ui.icon_may_say;
		Ready(dryer);
		ui.ban_tay = banTay = Box(Obj("ban_tay", 8f, -4f, typeof(Animation)), false, "lv8_ban_tay", true);
		Ready(banTay.AddComponent<Lv9_KeoBanTay>()).enabled = false;
		// The three icons are placed at x -6, -4 and -2, with their colliders off. Their order
		// matters, because pick[0], [1] and [2] go to the comb, colour and bow fields.
		pick = new[] { "kieu_toc", "mau_toc", "no_toc" }.Select((type, i) =>
		{
			GameObject o = Box(Obj("icon_" + type, -6f + 2f * i, -4f, typeof(Animation)), false);
			o.AddComponent<Lv9_Button_Popup>().type = type;
			return o;
		}).ToArray();
		ui.icon_luoc = pick[0]; ui.icon_thuoc_nhuom = pick[1]; ui.icon_hop_no_toc = pick[2];
		Ready(ui);

		Lv9_CatToc cut = Make<Lv9_CatToc>("CatToc");
		cut.action_keo = keo;
		cut.helpItem = Objs("help", 17);
		Ready(cut);
		// The locks sit 0.8 apart from x -6.4 to 6.4 and are 0.3 wide. The boxes do not overlap,
		// so each sweep point touches one lock.
		locks = Objs("toc", 17, -6.4f, 3.5f, 0.8f);
		for (int i = 0; i < 17; i++) Box(locks[i], true, null, true, 0.3f).AddComponent<Lv9_VaChamCatToc>().stt = i;

		Lv9_VaChamChaiToc comb = Spot().AddComponent<Lv9_VaChamChaiToc>();
		comb.ac_chai_toc = chaiToc;
		Ready(comb);
		Lv9_VaChamDauGoi shampoo = Spot().AddComponent<Lv9_VaChamDauGoi>();
		shampoo.dau_goi = Objs("dau_goi", 2);
		shampoo.trans_move = Ts(2);
		Ready(shampoo);
		Lv9_VaChamBanTay hand = Spot().AddComponent<Lv9_VaChamBanTay>();
		hand.ban_tay = banTay;
		hand.dau_goi = shampoo.dau_goi;
		hand.bot = Objs("bot", 2, 0f, 0f, 0f, typeof(ParticleSystem)).Select(o => o.GetComponent<ParticleSystem>()).ToArray();
		hand.trans_move_ban_tay = Ts(2);
		Ready(hand);
		// The foam particle objects are hidden after Ready, and rinse shares them.
		foreach (ParticleSystem b in hand.bot) b.gameObject.SetActive(false);
		Lv9_VaChamVoiNuoc rinse = Spot().AddComponent<Lv9_VaChamVoiNuoc>();
		rinse.voi_nuoc = voiNuoc;
		rinse.hieu_ung = tap.hieu_ung;
		rinse.bot = hand.bot;
		Ready(rinse);
		Lv9_VaChamMaySay dry = Spot().AddComponent<Lv9_VaChamMaySay>();
		dry.may_say = maySay;
		dry.hieu_ung = dryer.hieu_ung;
		dry.giot_nuoc = Objs("giot_nuoc", 2, 0f, 0f, 0f, typeof(Renderer));
		Ready(dry);

		Lv9_Popup_Toc popup = Make<Lv9_Popup_Toc>("Popup_Toc");
		popup.kieu_toc = Objs("kieu", 2); popup.no_toc = Objs("no", 2); popup.trans_particle = Ts(2);
		popup.toc_vang_1 = Objs("a", 2); popup.toc_vang_cam = Objs("b", 2); popup.toc_do = Objs("c", 2); popup.toc_tim = Objs("d", 2);
		popup.toc_vang_nghe = Objs("e", 2); popup.toc_xanh = Objs("f", 2); popup.toc_xanh_la_cay = Objs("g", 2); popup.toc_xanh_da_troi = Objs("h", 2);
		Ready(popup);
		// The three popup objects are not assigned here; they are read after Ready(popup).
		popup.popup_kieutoc.AddComponent<Lv9_Button_ChonKieuToc>().type = "kieu_toc";
		popup.popup_chonmau.AddComponent<Lv9_Button_ChonMauToc>().type = "mau_toc";
		popup.popup_notoc.AddComponent<Lv9_Button_NoToc>().type = "no_toc";
		// Every popup sits at (0, 2) with a box and starts hidden. The test taps (0, 2) after
		// opening each one.
		foreach (GameObject p in new[] { popup.popup_kieutoc, popup.popup_chonmau, popup.popup_notoc })
		{
			p.transform.position = new Vector3(0f, 2f, 0f);
			Box(p).SetActive(false);
		}
	}

	/// <summary>A target on the head.</summary>
	GameObject Spot() { return Box(Obj("spot", head.x, head.y), true, null, false, 2f); }

	/// <summary>
	/// Each lock is held for 0.3 s.
	/// </summary>
	void Cut(params GameObject[] some) { Sweep(keo, 0.3f, At(some)); }

	[Fact]
	public void TheSalonCutsCombsWashesRinsesDriesAndStylesTheHair()
	{
		Run(1.7f);
		Cut(locks); Run(1.2f);
		Assert.True(chaiToc.GetComponent<Collider2D>().enabled);
		Vector3 off = new Vector3(1f, 0f, 0f);
		// 18 pairs alternate between the head and (1, 0, 0), which is outside the 2-wide spot
		// centred at x -3. That makes 36 moves of 0.04 s each, and the comb enters the spot 18
		// times.
		Sweep(chaiToc, 0.04f, Enumerable.Range(0, 18).SelectMany(i => new[] { head, off }).ToArray());
		Run(1.2f);
		Drag(dauGoi, head); Run(4.8f);
		Drag(banTay, head); Run(5.5f);
		Drag(voiNuoc, head, 1f); Run(3.7f);
		Assert.True(maySay.GetComponent<Collider2D>().enabled);
		Drag(maySay, head, 2.6f); Run(1.2f);
		// Each pick icon opens its popup, and a tap at (0, 2) chooses from it.
		foreach (GameObject p in pick)
		{
			Tap(p); Run(0.6f);
			Tap(new Vector3(0f, 2f, 0f)); Run(2.5f);
		}
		Assert.Empty(Host.errors);
		Assert.True(boxFinish.activeSelf);
	}

	[Fact]
	public void TheCutCountsEachLockOnce()
	{
		Run(1.7f);
		// Lock 0 is held for a full second, then cut again. Lock 0 plus locks 1–15 make 16
		// distinct locks, so the scissors stay active and the comb's collider stays off.
		Sweep(keo, 1f, At(locks[0]));
		Cut(locks[0]);
		Cut(locks.Skip(1).Take(15).ToArray());
		Run(1.2f);
		Assert.True(keo.GetComponent<Lv9_KeoCatToc>().enabled);
		Assert.False(chaiToc.GetComponent<Collider2D>().enabled);

		// The 17th lock ends the cut: the scissors' script turns off and the comb's collider turns
		// on.
		Cut(locks[16]); Run(1.2f);
		Assert.False(keo.GetComponent<Lv9_KeoCatToc>().enabled);
		Assert.True(chaiToc.GetComponent<Collider2D>().enabled);
	}
}
