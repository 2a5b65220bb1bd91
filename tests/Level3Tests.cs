/*
 * Builds the Level 3 dress-up scene by hand in the constructor and plays it through button clicks,
 * taps and drags, checking which item objects, popups and the tick are shown after each step. A
 * category button opens its scroll list, a pick puts one item on, and that category's Done button
 * closes it; the comb, perfume and bag buttons each run their own popup. The tests expect the tick
 * to appear once all four categories, the comb and the perfume are done, each counted once, and
 * the level to finish only when the tick is tapped after the bag is packed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

/// <summary>Level 3 (dress-up): clothes from the scroll lists, comb, perfume and the bag, then the tick.</summary>
public class Level3Tests : LevelScene
{
	GameObject tick, comb, perfume, bag;
	/// <summary>
	/// One category button and one Done button per clothing category, indexed 0 to 3; every Done
	/// button starts hidden.
	/// </summary>
	GameObject[] category = new GameObject[4], done = new GameObject[4];
	/// <summary>
	/// Two scroll-list choices per category: pick[k, s] carries type k and stt s + 1, so choice 0
	/// has stt 1.
	/// </summary>
	GameObject[,] pick = new GameObject[4, 2];
	Lv3_GM_UI gmUI;
	Lv3_UI ui;
	Lv3_PopupChaiLuoc popupComb;
	Lv3_Button_XitNuocHoa spray;
	Lv3_Popup_XepTui popupBag;
	Lv3_VaChamTuiDo bagTarget;
	Lv3_KeoDoVat[] things;

	/// <summary>A UI button holding the listener the scene sets.</summary>
	static GameObject UiButton(string name, System.Action onClick)
	{
		Button b = Make<Button>(name);
		b.onClick.AddListener(onClick);
		return b.gameObject;
	}
	/// <summary>
	/// Invokes the button's listeners directly instead of tapping its position, so the button needs
	/// no collider; then runs the scene for the given seconds.
	/// </summary>
	static void Press(GameObject button, float then) { button.GetComponent<Button>().onClick.Invoke(); Run(then); }

	public Level3Tests()
	{
		Lv3_NhanVat nv = Make<Lv3_NhanVat>("nhan_vat");
		nv.clip = Clips(2);
		nv.gameObject.AddComponent<AudioSource>();
		Talker(nv.gameObject);
		GameObject objUI = new GameObject("objUI"), body = nv.gameObject;
		// The tick starts hidden; the tests check when the scene shows it.
		tick = Touchable<Lv3_Button_Complete>("tick_done", 7f, 4f).gameObject;
		tick.SetActive(false);
		Lv3_GM_Game game = Make<Lv3_GM_Game>("GM_Game");
		game.objUI = objUI;
		game.tick_done = tick;
		game.UI_Scroll = Make<ScrollSnap>("scroll").gameObject;

		ui = Make<Lv3_UI>("UI");
		ui.objUI = objUI;
		ui.nhan_vat = body;
		Fill(ui);
		ui.UI_Scroll = Enumerable.Range(0, 4).Select(i => Make<ScrollSnap>("scroll" + i).gameObject).ToArray();
		ui.Obj_Item = Gos(4);
		ui.Icon = Enumerable.Range(0, 4).Select(i => Make<RawImage>("icon" + i)).ToArray();
		gmUI = Make<Lv3_GM_UI>("GM_UI");
		gmUI.nhan_vat = body;
		gmUI.particle = Gos(5);
		// Five item slots: one per category, plus a fifth that the first test expects to switch on
		// once all four categories are dressed.
		gmUI.gmItem = new Lv3_GM_Item[5];
		for (int t = 0; t < 5; t++)
		{
			Lv3_GM_Item g = new GameObject("gm_item" + t).AddComponent<Lv3_GM_Item>();
			// Three objects per slot, all hidden except item[0], the default look.
			g.item = Gos(3, false);
			g.item[0].SetActive(true);
			g.prefab = new[] { "do_" + t + "_0", "do_" + t + "_1", "do_" + t + "_2" };
			// Each prefab name is registered as a resource under the Lv_3/ path so the scene can
			// load it by that name.
			foreach (string p in g.prefab) Host.AddResource("Lv_3/" + p, new GameObject(p));
			gmUI.gmItem[t] = g;
		}
		for (int k = 0; k < 4; k++)
		{
			// A for loop shares one k across its iterations, so each listener captures its own
			// copy c; without it every button would be called with k equal to 4.
			int c = k;
			category[k] = UiButton("loai" + k, () => ui.showUI(c));
			done[k] = UiButton("done" + k, () => ui.ButtonDone(c));
			done[k].SetActive(false);
			for (int s = 0; s < 2; s++)
			{
				Lv3_Item item = Make<Lv3_Item>("lua_chon" + k + s);
				item.gameObject.AddComponent<Button>();
				item.type = (LV3_TYPE)k;
				item.stt = s + 1;
				pick[k, s] = item.gameObject;
			}
		}
		ui.ButonDone = done;
		// The four Done buttons plus one extra hidden object give five entries, one per gmItem
		// slot.
		gmUI.tick_done = done.Concat(Gos(1, false)).ToArray();
		Fill(gmUI);

		popupComb = Make<Lv3_PopupChaiLuoc>("popup_chai_luoc");
		popupComb.nhan_vat = body;
		popupComb.objUI = objUI;
		Fill(popupComb);
		popupComb.item = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			Lv3_Button_ChonKieuToc style = Touchable<Lv3_Button_ChonKieuToc>("kieu_toc" + i, -2f + 3f * i, -3f);
			style.stt = i;
			style.gameObject.AddComponent<Animation>();
			// The style buttons start with colliders off, so a tap on them does nothing until the
			// popup turns them on.
			style.GetComponent<Collider2D>().enabled = false;
			popupComb.item[i] = style.gameObject;
		}
		popupComb.toc = new[] { Make<SpriteRenderer>("toc0").gameObject, Make<SpriteRenderer>("toc1").gameObject };
		// The second hair sprite starts transparent; the tests expect combing to bring it to alpha
		// 1 and the first sprite to 0.
		popupComb.toc[1].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		comb = UiButton("luoc", popupComb.ShowObj);

		spray = Make<Lv3_Button_XitNuocHoa>("nuoc_hoa");
		spray.nhan_vat = body;
		spray.objUI = objUI;
		spray.binh_nuoc_hoa = Make<Animator>("binh_nuoc_hoa").gameObject;
		spray.binh_nuoc_hoa.SetActive(false);
		Fill(spray);
		spray.gameObject.AddComponent<Button>().onClick.AddListener(spray.XitNuocHoa);
		perfume = spray.gameObject;

		popupBag = Make<Lv3_Popup_XepTui>("popup_xep_tui");
		bagTarget = Touchable<Lv3_VaChamTuiDo>("va_cham_tui_do", 5f, 0f);
		bagTarget.GetComponent<Collider2D>().enabled = false;
		bag = UiButton("tui", popupBag.showPopup);
		popupBag.va_cham_tui_do = bagTarget.gameObject;
		popupBag.item_list = bag;
		popupBag.nhan_vat = body;
		popupBag.objUI = objUI;
		popupBag.tui_do_mo = Make<SpriteRenderer>("tui_do_mo").gameObject;
		popupBag.sp_tui_dong = new Sprite();
		Fill(popupBag);
		// Hidden after Fill, so the first test can check that packing is what shows it.
		popupBag.tui_xach.SetActive(false);
		things = new Lv3_KeoDoVat[5];
		for (int i = 0; i < 5; i++)
		{
			// Five things to pack, each tagged, with its collider off, its script disabled and its
			// object hidden.
			things[i] = Fill(Touchable<Lv3_KeoDoVat>("do_vat" + i, -6f + 1.5f * i, -4f));
			things[i].tag = "lv3_do_vat";
			things[i].gameObject.AddComponent<Animation>();
			things[i].GetComponent<Collider2D>().enabled = false;
			things[i].enabled = false;
			things[i].gameObject.SetActive(false);
		}
		popupBag.item = things.Select(t => t.gameObject).ToArray();
		Run(0.1f);
	}

	/// <summary>Opens category k, picks its item s from the scroll list, and presses Done.</summary>
	void Dress(int k, int s)
	{
		Press(category[k], 2f);
		Press(pick[k, s], 0.5f);
		// A pick must have shown this category's Done button before it can be pressed.
		Assert.True(done[k].activeSelf);
		Press(done[k], 0.6f);
	}

	void Comb()
	{
		Press(comb, 2f);
		// Taps the second style, stt 1; the tests then read the result from toc[1] becoming
		// opaque.
		Tap(popupComb.item[1]);
		Run(7f);
	}

	[Fact]
	public void ClothesCombPerfumeAndBag_ThenTheTick_CompleteTheLevel()
	{
		Run(2f);
		for (int k = 0; k < 4; k++)
		{
			Dress(k, 0);
			// Choice 0 has stt 1, so picking it shows item[1] and hides the default item[0].
			Assert.True(gmUI.gmItem[k].item[1].activeSelf);
			Assert.False(gmUI.gmItem[k].item[0].activeSelf);
			Assert.False(done[k].activeSelf);
		}
		Assert.True(gmUI.gmItem[4].item[1].activeSelf);

		Comb();
		Assert.Equal(1f, popupComb.toc[1].GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(0f, popupComb.toc[0].GetComponent<SpriteRenderer>().color.a);
		Assert.False(tick.activeSelf);
		Press(perfume, 7f);
		Assert.Equal(0.6f, spray.icon.color.a);
		// The tick turns on only now, after the four categories, the comb and the perfume; the bag
		// is not needed for it.
		Assert.True(tick.activeSelf);

		Press(bag, 4f);
		// Unity's == reports a destroyed object as null, so this checks that the bag button was
		// destroyed.
		Assert.True(bag == null);
		foreach (Lv3_KeoDoVat t in things)
		{
			Drag(t.gameObject, bagTarget.gameObject);
			Run(0.6f);
			Assert.True(t == null);
		}
		Run(4f);
		Assert.True(popupBag.tui_xach.activeSelf);
		// The level stays unfinished with everything packed until the tick is tapped.
		Assert.False(boxFinish.activeSelf);
		Tap(tick);
		AssertCompleted();
	}

	[Fact]
	public void CombPerfumeAndDoneCountATaskOnlyOnce()
	{
		Run(2f);
		Comb();
		// The comb, the perfume and category 0 are each done twice; with categories 0 to 2, comb
		// and perfume done the tick stays off, and category 3 alone turns it on.
		Comb();
		Press(perfume, 7f);
		Press(perfume, 7f);
		Dress(0, 0);
		Dress(0, 1);
		Dress(1, 0);
		Dress(2, 0);
		Assert.False(tick.activeSelf);
		Dress(3, 0);
		Assert.True(tick.activeSelf);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void APickWhileTheFirstFliesIsIgnored_DoneHidesThePanelThatIsOpen()
	{
		Run(2f);
		Press(category[0], 2f);
		// Category 1 is opened only 0.1 s after category 0, while the list of 0 is still coming
		// in.
		Press(category[1], 0.1f);
		Press(pick[0, 0], 0.1f);
		// The second pick comes 0.1 s after the first, so item[1] from stt 1 stays and item[2]
		// never shows.
		Press(pick[0, 1], 0.5f);
		Assert.True(gmUI.gmItem[0].item[1].activeSelf);
		Assert.False(gmUI.gmItem[0].item[2].activeSelf);
		Press(done[0], 0.6f);
		// After Done on category 0, the test expects Obj_Item[0] at local x -204 and Obj_Item[1]
		// at 0.
		Assert.Equal(-204f, ui.Obj_Item[0].transform.localPosition.x);
		Assert.Equal(0f, ui.Obj_Item[1].transform.localPosition.x);
		Assert.Empty(Host.errors);
	}
}
