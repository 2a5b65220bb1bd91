/*
 * Builds all three scenes of level 1 under their own parent objects and plays the whole morning in
 * one test. Only Canh_0 starts active. Each scene's manager is handed the next scene, and the
 * assertions check that finishing a scene destroys it and activates the one after. Every drop
 * target sits on the character at Face, so one drop point serves each step. The Run calls between
 * inputs wait out the animations and tweens each step starts.
 */
using UnityEngine;
using Xunit;

public class Level1Tests : LevelScene
{
	static readonly Vector3 Face = new Vector3(3f, 2f, 0f);   // every target of the level sits on the character
	/// <summary>
	/// A point off the character, used to pull the comb out between strokes.
	/// </summary>
	static readonly Vector3 Off = new Vector3(3f, -1f, 0f);

	[Fact]
	public void Level1_PlaysTheMorningFromTheClockToComplete()
	{
		Lv1_NhanVat nv = Make<Lv1_NhanVat>("nhan_vat", 3f, 2f);
		Talker(nv.gameObject);
		GameObject canh0 = new GameObject("Canh_0"), canh1 = new GameObject("Canh_1"), canh2 = new GameObject("Canh_2");
		canh1.SetActive(false);
		canh2.SetActive(false);

		// Canh_0: clock, toothpaste, brush, cup.
		Transform p = canh0.transform;
		var clock = Item<Lv1_Button_DongHo>("dong_ho", -3f, 1f, p, box: false);
		var paste = Item<Lv1_Button_BoiKemDanhRang>("lo_kem_dr", -8f, -3f, p, box: false);
		var brush = Item<Lv1_KeoVoiNuoc>("ban_chai_dr_done", 4f, -3f, p, "lv1_ban_chai", box: false);
		// The finished brush stays hidden, and the paste button holds it as the object to show.
		brush.gameObject.SetActive(false);
		paste.ban_chai_dr_done = brush.gameObject;
		var cup = Item<Lv1_KeoSuaTam>("coc_nuoc", 8f, -3f, p, "lv1_coc_nuoc", false);
		var mouth = Target<Lv1_VaChamBanChaiDr>("mieng", 3f, 2f, p, true);
		mouth.coc_nuoc_done.AddComponent<Animator>();
		// The filled cup starts hidden, with an Animator already on it.
		mouth.coc_nuoc_done.SetActive(false);
		var g0 = Gm<Lv1_GM_Canh_0>(p);
		g0.gameObject.AddComponent<AudioSource>().clip = Clip(1f);
		g0.Canh_0 = canh0; g0.Canh_1 = canh1; g0.nhan_vat = nv.gameObject;
		g0.dong_ho = clock.gameObject; g0.lo_kem_dr = paste.gameObject; g0.coc_nuoc = cup.gameObject;
		g0.trans_lo_kem_dr = Pt(-5f, -3f); g0.trans_coc_nuoc = Pt(-5f, -1f);
		Fill(g0);

		// Canh_1: the bath.
		p = canh1.transform;
		var valve = Item<Lv1_Button_XaNuoc>("van_nuoc", -7f, 3f, p, box: false);
		valve.nuoc_trong_be.AddComponent<Animator>().enabled = false;
		var gel = Item<Lv1_KeoSuaTam>("sua_tam", -7f, -3f, p, "lv10_sua_tam", box: false);
		var sponge = Item<Lv1_KeoSuaTam>("bong_tam", -8f, -4f, p, "lv10_ban_tay", false);
		var shower = Item<Lv1_KeoVoiNuoc>("voi_nuoc", -8f, 4f, p, "lv10_voi_nuoc", false);
		var shampoo = Item<Lv1_KeoSuaTam>("dau_goi", -7f, -1f, p, "lv10_dau_goi", box: false);
		var hand = Item<Lv1_KeoSuaTam>("ban_tay", -8f, -4f, p, "lv10_ban_tay", false);
		var comb = Item<Lv1_KeoVoiNuoc>("luoc", -8f, 0f, p, "lv9_luoc", false);
		var bow = Item<Lv1_KeoSuaTam>("no_toc", -8f, 0f, p, "lv1_no_toc", false);
		var towel = Item<Lv1_KeoVoiNuoc>("khan_tam", -3f, 3f, p, "lv1_khan_tam", box: false);
		// Two water drops are shared by the drain and the towel target, and the towel step rubs
		// until they are gone.
		GameObject[] drops = Gos(2);
		foreach (GameObject d in drops) { d.AddComponent<SpriteRenderer>(); d.SetActive(false); }
		var drain = Gm<Lv1_Button_CanXaNuoc>(p);
		drain.giot_nuoc = drops;
		Fill(drain);

		var vcGel = Target<Lv1_VaChamSuaTam>("vc_sua_tam", 3f, 2f, p);
		vcGel.trans_move = Ts(1); vcGel.sua_tam = Gos(1);
		var vcSponge = Target<Lv1_VaChamBanTay>("vc_bong_tam", 3f, 2f, p);
		var vcHand = Target<Lv1_VaChamBanTay>("vc_ban_tay", 3f, 2f, p);
		// The sponge and the hand use the same target script, and this flag is set only on the
		// sponge's target.
		vcSponge.isBongTam = true;
		// Both copies get the same wiring: the dragged item, its Animator and one-element lists.
		foreach (var (vc, item) in new[] { (vcSponge, sponge), (vcHand, hand) })
		{
			vc.ban_tay = item.gameObject; vc.anim_ban_tay = item.GetComponent<Animator>();
			vc.dau_goi = Gos(1); vc.trans_move_ban_tay = Ts(1); vc.bot = new[] { new GameObject("bot").AddComponent<ParticleSystem>() };
		}
		var vcRinse1 = Target<Lv1_VaChamVoiNuoc>("vc_voi_nuoc_sua_tam", 3f, 2f, p);
		var vcRinse2 = Target<Lv1_VaChamVoiNuoc>("vc_voi_nuoc_dau_goi", 3f, 2f, p);
		// Both rinse targets use one script, and the flag is set only on the body rinse. Both
		// share the one shower.
		vcRinse1.isSuaTam = true;
		foreach (var vc in new[] { vcRinse1, vcRinse2 })
		{
			vc.voi_nuoc = shower.gameObject; vc.bot = new[] { new GameObject("bot").AddComponent<ParticleSystem>() };
		}
		var vcShampoo = Target<Lv1_VaChamDauGoi>("vc_dau_goi", 3f, 2f, p);
		vcShampoo.trans_move = Ts(1); vcShampoo.dau_goi = Gos(1);
		var vcComb = Target<Lv1_VaChamLuoc>("vc_luoc", 3f, 2f, p);
		vcComb.ac_chai_toc = comb.gameObject;
		// Registered as a loadable resource under this name before the hair steps run.
		Host.AddResource("TocRoi", new GameObject("TocRoi"));
		var vcBow = Target<Lv1_VaChamNoToc>("vc_no_toc", 3f, 2f, p);
		var vcTowel = Target<Lv1_VaChamKhanLau>("vs_khan_tam", 3f, 2f, p);
		vcTowel.giot_nuoc = drops;

		var g1 = Gm<Lv1_GM_Game>(p);
		g1.Canh_1 = canh1; g1.Canh_2 = canh2;
		g1.van_nuoc = valve.gameObject; g1.sua_tam = gel.gameObject; g1.bong_tam = sponge.gameObject; g1.voi_nuoc = shower.gameObject;
		g1.dau_goi = shampoo.gameObject; g1.ban_tay = hand.gameObject; g1.luoc = comb.gameObject; g1.no_toc = bow.gameObject;
		g1.khan_tam = towel.gameObject; g1.can_xa_nuoc = drain.gameObject;
		g1.vc_sua_tam = vcGel.gameObject; g1.vc_bong_tam = vcSponge.gameObject; g1.vc_ban_tay = vcHand.gameObject;
		g1.vc_voi_nuoc_sua_tam = vcRinse1.gameObject; g1.vc_voi_nuoc_dau_goi = vcRinse2.gameObject; g1.vc_dau_goi = vcShampoo.gameObject;
		g1.vc_luoc = vcComb.gameObject; g1.vc_no_toc = vcBow.gameObject; g1.vs_khan_tam = vcTowel.gameObject;
		g1.trans_bong_tam = Pt(-5f, -3f); g1.trans_voi_nuoc = Pt(-5f, 3f); g1.trans_ban_tay = Pt(-5f, -1f);
		g1.trans_luoc = Pt(-5f, 1f); g1.trans_no_toc = Pt(-3f, -3f);
		Fill(g1);

		// Canh_2: cream, hand, uniform, toner.
		p = canh2.transform;
		var cream = Item<Lv1_KeoSuaTam>("kem_bb", -8f, -3f, p, "lv1_kem_bb", false);
		var hand2 = Item<Lv1_KeoSuaTam>("ban_tay", -8f, -3f, p, "lv10_ban_tay", false);
		var uniform = Item<Lv1_KeoSuaTam>("dong_phuc", -8f, -3f, p, "lv1_dong_phuc", false);
		var toner = Item<Lv1_KeoSuaTam>("nuoc_hoa_hong", -8f, -3f, p, "lv1_nuoc_hoa", false);
		var vcCream = Target<Lv1_VaChamKemBB>("vc_kem_bb", 3f, 2f, p);
		vcCream.trans_move = Ts(1); vcCream.sua_tam = Gos(1);
		var vcHand2 = Target<Lv1_VaChamBanTayKemBB>("vc_ban_tay", 3f, 2f, p);
		vcHand2.ban_tay = hand2.gameObject; vcHand2.anim_ban_tay = hand2.GetComponent<Animator>();
		vcHand2.kem_bb = Gos(1); vcHand2.trans_move_ban_tay = Ts(1);
		var vcUniform = Target<Lv1_VaChamDongPhuc>("vc_dong_phuc", 3f, 2f, p);
		var vcToner = Target<Lv1_VaChamNuocHoa>("vc_nuoc_hoa_hong", 3f, 2f, p);
		vcToner.binh_nuoc_hoa = toner.gameObject;
		var g2 = Gm<Lv1_GM_Canh_2>(p);
		g2.kem_bb = cream.gameObject; g2.ban_tay = hand2.gameObject; g2.dong_phuc = uniform.gameObject; g2.nuoc_hoa_hong = toner.gameObject;
		g2.vc_kem_bb = vcCream.gameObject; g2.vc_ban_tay = vcHand2.gameObject; g2.vc_dong_phuc = vcUniform.gameObject; g2.vc_nuoc_hoa_hong = vcToner.gameObject;
		g2.trans_kem_bb = Pt(-5f, -3f); g2.trans_ban_tay = Pt(-5f, -1f); g2.trans_dong_phuc = Pt(-5f, 1f); g2.trans_hoa_hong = Pt(-5f, 3f);
		Fill(g2);

		// One second lets the first scene start before the clock is tapped.
		Run(1f);
		Tap(clock.gameObject);                  // the popup closes and the character speaks
		Run(3f);
		Tap(paste.gameObject);                  // the paste goes on the brush
		Run(4.5f);
		Drag(brush.gameObject, Face, 3.5f);     // brushing: held on the mouth past 3 s of stays
		Run(2.5f);
		Drag(cup.gameObject, Face);
		Run(6.5f);
		// A destroyed Canh_0 compares equal to null, and Canh_1 must now be active.
		Assert.True(canh0 == null && canh1.activeSelf);

		Tap(valve.gameObject);                  // the tub fills
		Run(5.5f);
		Drag(gel.gameObject, Face);
		Run(4.2f);
		Drag(sponge.gameObject, Face);
		Run(3.5f);
		// The 1 s hold keeps the shower on the character while the foam clears.
		Drag(shower.gameObject, Face, 1f);      // rinse: held until the foam is gone
		Run(1f);
		Drag(shampoo.gameObject, Face);
		Run(4f);
		Drag(hand.gameObject, Face);
		Run(3.5f);
		Drag(shower.gameObject, Face, 1f);
		Run(1.2f);
		// One continuous press: the comb is picked up here and let go only after every stroke.
		// Each stroke leaves to Off so the next one enters the hair again, 0.04 s each way.
		Host.TouchDown(Host.ToScreen(comb.transform.position));
		Run(0.02f);
		for (int i = 0; i < 18; i++)            // 18 strokes into the hair
		{
			Host.TouchMove(Host.ToScreen(Face));
			Run(0.04f);
			Host.TouchMove(Host.ToScreen(Off));
			Run(0.04f);
		}
		Host.TouchUp();
		Run(1.2f);
		Drag(bow.gameObject, Face);             // then the drain runs by itself
		Run(4f);
		Drag(towel.gameObject, Face, 2.6f);     // rubbed until the drops are gone
		Run(4f);
		// Finishing the bath destroys Canh_1 and activates Canh_2.
		Assert.True(canh1 == null && canh2.activeSelf);

		Run(1f);
		Drag(cream.gameObject, Face);
		Run(4f);
		Drag(hand2.gameObject, Face);
		Run(3.5f);
		Drag(uniform.gameObject, Face);
		Run(2.5f);
		// The finish box appears only after the last item, the toner.
		Assert.False(boxFinish.activeSelf);
		Drag(toner.gameObject, Face);
		Run(6f);
		AssertCompleted();
	}
}
