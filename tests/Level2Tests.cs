/*
 * Builds the level 2 kitchen and plays it through. It has the character, a fridge with six items
 * and matching slots, the pancake ingredients, their targets all at Bowl, and two managers. Fridge
 * fills the slots and closes the door, and Pancake makes one pancake from flour to plate. One test
 * runs two rounds, the toppings and the feeding to completion. The other checks that a wrong slot
 * is refused and that a second pancake leads to toppings instead of a third round. The fields let
 * these helpers share what Build made.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Level2Tests : LevelScene
{
	static readonly Vector3 Bowl = new Vector3(4f, 3f, 0f);   // every cooking target sits here
	Lv2_Button_CuaDong closed;
	Lv2_Button_CuaMo open;
	/// <summary>
	/// Item i belongs on slot i, and stt gives both the same number.
	/// </summary>
	Lv2_KeoDoTuLanh[] items = new Lv2_KeoDoTuLanh[6];
	Lv2_VaChamBan[] slots = new Lv2_VaChamBan[6];
	Lv2_KeoObj flour, whisk, batter;
	Lv2_KeoVatPham[] eggs;
	Lv2_KeoVatPham choc, straw;
	Lv2_KeoSubVatPham milk, vanilla, sugar, oil;
	Lv2_Button_LatBanh pancake;
	Lv2_KeoBanhDeAn cake;

	/// <summary>The level 2 scene: character, fridge with six items and their slots, the cooking props and targets.</summary>
	void Build()
	{
		Lv2_NhanVat nv = Make<Lv2_NhanVat>("nhan_vat", 7f, 1f);
		nv.gameObject.AddComponent<SkeletonAnimation>();
		nv.gameObject.AddComponent<AudioSource>().clip = Clip(1f);

		closed = Item<Lv2_Button_CuaDong>("tu_lanh_dong", 7f, 4f, box: false);
		open = Item<Lv2_Button_CuaMo>("cua_mo", 7f, 4f, box: false);
		open.gameObject.AddComponent<AudioSource>().clip = Clip(0.5f);
		open.gameObject.SetActive(false);
		closed.cua_mo = open.gameObject;
		open.cua_dong = closed.gameObject;
		Lv2_GM_TuLanh fridge = Make<Lv2_GM_TuLanh>("GM_TuLanh");
		for (int i = 0; i < 6; i++)
		{
			// Items and slots share an x, stepping 1.5 from -7.5. Item i sits at y 3 and its slot
			// at y -0.5, so item 1's home is (-6, 3).
			items[i] = Item<Lv2_KeoDoTuLanh>("do_" + i, -7.5f + 1.5f * i, 3f, null, "lv2_vat_pham", box: false);
			items[i].stt = i;
			// Empty renderer lists, so the item has no sub-parts to handle.
			items[i].subRen = new Renderer[0];
			slots[i] = Target<Lv2_VaChamBan>("ban_" + i, -7.5f + 1.5f * i, -0.5f, active: true);
			slots[i].stt = i;
			slots[i].vat_pham_done.SetActive(false);
		}
		fridge.cua_tu_lanh_mo = open.gameObject;
		fridge.helpItem = Gos(6);
		fridge.action = items.Select(x => x.gameObject).ToArray();
		Fill(fridge);

		flour = Item<Lv2_KeoObj>("bat_bot_my", -6f, -3f, null, "lv2_bot_my", false, false);
		// Two eggs, one for each pancake round, at y -3 and -4.5.
		eggs = new[] { -3f, -4.5f }.Select(y => Item<Lv2_KeoVatPham>("trung", -4f, y, null, "lv2_qua_trung", false, false)).ToArray();
		milk = Item<Lv2_KeoSubVatPham>("lo_sua", -2f, -3f, null, "lv2_sua", false, false);
		vanilla = Item<Lv2_KeoSubVatPham>("lo_vanila", 0f, -3f, null, "lv2_vanilla", false, false);
		sugar = Item<Lv2_KeoSubVatPham>("thia_duong", -2f, -4.5f, null, "lv2_thia_duong", false, false);
		oil = Item<Lv2_KeoSubVatPham>("dau_oliu", 0f, -4.5f, null, "lv2_dau_oliu", false, false);
		foreach (var s in new[] { milk, vanilla, sugar, oil }) s.subRen = new Renderer[0];
		whisk = Item<Lv2_KeoObj>("khuay_bot", 6f, -1f, null, "lv2_khuay_bot", false);
		batter = Item<Lv2_KeoObj>("bat_banh", 7f, -4.5f, null, "lv2_do_bot", false, false);
		pancake = Item<Lv2_Button_LatBanh>("banh_tren_chao", 4f, -1f, null, "lv2_mieng_banh", false, false);
		// The pancake also carries the plate-drag script, disabled at first, and the flip tap
		// comes before the drag onto the plate.
		Fill(pancake.gameObject.AddComponent<Lv2_KeoBanhRaDia>()).enabled = false;
		pancake.gameObject.SetActive(false);
		choc = Item<Lv2_KeoVatPham>("lo_so_co_la", -7f, -1.5f, null, "lv2_socola", false, false);
		straw = Item<Lv2_KeoVatPham>("lo_dau_tay", -5.5f, -1.5f, null, "lv2_dau_tay", false, false);
		cake = Item<Lv2_KeoBanhDeAn>("banh_hoan_thanh", -4f, -1.5f, null, "lv2_an_banh", box: false);

		var vcFlour = Target<Lv2_VaChamBotMy>("va_cham_bot_my", 4f, 3f, active: true, box: false);
		vcFlour.trans_bat_bot_my_origin = Pt(-6f, -3f);
		var vcBowl = Target<Lv2_VaChamBatBanh>("va_cham_bat_banh", 4f, 3f, active: true, box: false);
		GameObject crack = new GameObject("Trung");             // the cracked egg prefab, whose clip ends in DoneDapTrung
		Fill(crack.AddComponent<Lv2_DapTrung>());
		// Registered as a resource so each round can instantiate it. Unity names each copy
		// Trung(Clone), which Pancake looks up.
		Host.AddResource("Trung", crack);
		vcBowl.prefab_Trung = crack;
		vcBowl.duong_trong_thia = Gos(3);
		// Three sugar sprites on the spoon, each given a renderer.
		foreach (GameObject d in vcBowl.duong_trong_thia) d.AddComponent<SpriteRenderer>();
		vcBowl.trans_thia_duong = Pt(-2f, -4.5f);
		var vcMilk = Target<Lv2_VaChamSua>("va_cham_sua", 4f, 3f, active: true, box: false);
		vcMilk.trans_origin = Pt(-2f, -3f);
		var vcOil = Target<Lv2_VaChamSua>("va_cham_dau_oliu", 4f, 3f, active: true, box: false);
		// The oil target reuses the milk script with the oil tag and its own home.
		vcOil.tag = "lv2_dau_oliu";
		vcOil.trans_origin = Pt(0f, -4.5f);
		var vcVanilla = Target<Lv2_VaChamVanilla>("va_cham_vanila", 4f, 3f, active: true, box: false);
		vcVanilla.trans_origin = Pt(0f, -3f);
		var vcWhisk = Target<Lv2_VaChamKhuayBot>("va_cham_khuay_bot", 4f, 3f, active: true, box: false);
		vcWhisk.hon_hop_sua.AddComponent<Animator>();
		vcWhisk.hon_hop_done.AddComponent<Animator>();
		var vcPan = Target<Lv2_VaChamDoBot>("va_cham_chao", 4f, 3f, box: false);
		vcPan.banh_chua_chinh = pancake.gameObject;
		var vcPlate = Target<Lv2_VaChamDiaBanh>("va_cham_dia_banh", 4f, 3f, box: false);
		vcPlate.mieng_banh = Gos(2); vcPlate.phu_gia_done = Gos(2); vcPlate.particle_pg = Gos(2);
		vcPlate.phu_gia_canvas = Gos(2).Select(g => g.AddComponent<Image>()).ToArray();
		// The two topping homes match where the chocolate and strawberry jars sit.
		vcPlate.trans_origin = new[] { Pt(-7f, -1.5f), Pt(-5.5f, -1.5f) };
		vcPlate.trans_move = Ts(2); vcPlate.trans_end = Ts(2);
		vcPlate.trans_banh_tren_chao = Pt(4f, -1f);
		var vcEat = Target<Lv2_VaChamAnBanh>("va_cham_an_banh", 4f, 3f);

		Lv2_GM_Action gm = Make<Lv2_GM_Action>("GM_Action");
		gm.tu_lanh_dong = closed.gameObject; gm.bat_bot_my = flour.gameObject; gm.trung = eggs.Select(e => e.gameObject).ToArray();
		gm.lo_sua = milk.gameObject; gm.lo_vanila = vanilla.gameObject; gm.thia_duong = sugar.gameObject; gm.dau_oliu = oil.gameObject;
		gm.khuay_bot = whisk.gameObject; gm.bat_banh = batter.gameObject; gm.banh_tren_chao = pancake.gameObject;
		gm.lo_so_co_la = choc.gameObject; gm.lo_dau_tay = straw.gameObject; gm.banh_hoan_thanh = cake.gameObject;
		gm.va_cham_bot_my = vcFlour.gameObject; gm.va_cham_bat_banh = vcBowl.gameObject; gm.va_cham_sua = vcMilk.gameObject;
		gm.va_cham_vanila = vcVanilla.gameObject; gm.va_cham_dau_oliu = vcOil.gameObject; gm.va_cham_khuay_bot = vcWhisk.gameObject;
		gm.va_cham_chao = vcPan.gameObject; gm.va_cham_dia_banh = vcPlate.gameObject; gm.va_cham_an_banh = vcEat.gameObject;
		gm.trans_bat_bot_my_start = Pt(-6f, -3f); gm.trans_khuay_origin = Pt(2f, -2f);
		gm.trans_bat_banh_start = Pt(7f, -4.5f); gm.trans_bat_banh_origin = Pt(6f, -3f);
		Fill(gm);
	}

	/// <summary>From the intro to the open fridge: every item onto its slot, then the door closed.</summary>
	void Fridge(bool wrongFirst = false)
	{
		// 1.2 s covers the intro before the fridge door is tapped.
		Run(1.2f);
		Tap(closed.gameObject);
		if (wrongFirst)
		{
			// Item 1 onto slot 0: nothing is taken, the item goes back and stays draggable.
			Drag(items[1].gameObject, slots[0].gameObject);
			Run(0.5f);
			// The slot and item both survive, the item is still enabled, and it is back at its
			// home (-6, 3).
			Assert.True(slots[0] != null && items[1] != null && items[1].enabled);
			Assert.Equal(new Vector3(-6f, 3f, 0f), items[1].transform.position);
			Assert.False(slots[0].vat_pham_done.activeSelf);
		}
		// Each item onto its own slot, in order.
		for (int i = 0; i < 6; i++) Drag(items[i].gameObject, slots[i].gameObject);
		Run(0.1f);
		Tap(open.gameObject);
		Run(0.6f);
	}

	/// <summary>One pancake, flour to the plate.</summary>
	void Pancake(int round)
	{
		Drag(flour.gameObject, Bowl);
		Run(4.5f);
		Drag(eggs[round].gameObject, Bowl);
		Run(0.6f);
		// Found by the clone name, then renamed so the next round's lookup finds only the new
		// copy.
		GameObject egg = GameObject.Find("Trung(Clone)");
		egg.name = "Trung";                     // its clip has played: the next round's egg is the new clone
		egg.SendMessage("DoneDapTrung");        // the animation event
		Run(0.5f);
		Drag(milk.gameObject, Bowl);
		// The step times here are waits long enough for each ingredient's animation to finish
		// before the next drop.
		Run(6f);
		Drag(vanilla.gameObject, Bowl);
		Run(4.5f);
		Drag(sugar.gameObject, Bowl);
		Run(2.5f);
		Drag(oil.gameObject, Bowl);
		Run(7f);
		Drag(whisk.gameObject, Bowl);
		Run(6f);
		Drag(batter.gameObject, Bowl);
		Run(6.5f);
		Tap(pancake.gameObject);                // flip
		Run(4.5f);
		Drag(pancake.gameObject, Bowl);         // onto the plate
	}

	[Fact]
	public void Level2_PlaysFromTheFridgeThroughTwoPancakesToComplete()
	{
		Build();
		Fridge();
		// The round number picks which egg is used.
		Pancake(0);
		// 3.5 s lets the first pancake settle and the next round start.
		Run(3.5f);
		Pancake(1);
		Run(0.5f);
		Drag(choc.gameObject, Bowl);
		Run(4.5f);
		Drag(straw.gameObject, Bowl);
		Run(4.5f);
		// The finish box stays hidden until the cake is fed.
		Assert.False(boxFinish.activeSelf);
		Drag(cake.gameObject, Bowl);            // fed to the character
		Run(2.5f);
		// The level is complete after the cake is eaten.
		AssertCompleted();
	}

	[Fact]
	public void Level2_AFridgeItemOnAnotherSlotDoesNothing_TheSecondPancakeLeadsToToppingsNotAThirdRound()
	{
		Build();
		Fridge(wrongFirst: true);
		Pancake(0);
		Run(3.5f);
		Assert.True(flour.enabled);             // the first pancake starts the second round
		Pancake(1);
		Run(4f);                                // longer than a restart takes to arm the flour again
		// After the second pancake the toppings are armed, while the flour stays disabled with its
		// collider off, so no third round starts.
		Assert.True(choc.enabled && choc.GetComponent<Collider2D>().enabled);
		Assert.False(flour.enabled || flour.GetComponent<Collider2D>().enabled);
		Assert.Empty(Host.errors);
	}
}
