/*
 * Builds a level 8 scene by hand and plays it from start to finish in one test. The shared base
 * class creates the scene objects. Obj places each new object and parents it under `under` while
 * that is set. Box, Tool and Held add the trigger colliders the drags hit. Sweep plays one touch
 * across several points. The test wires every component before any time runs. It then taps, drags
 * and sweeps each step in order, running the clock between steps. Partway through it checks scene
 * state, and at the end it requires no logged errors and a shown finish box.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

/// <summary>Builders shared by the level 8, 9 and 10 tests.</summary>
public abstract class Lv8to10Scene : LevelScene
{
	/// <summary>Objects made by Obj go under it while set (a group the scene shows later).</summary>
	protected Transform under;

	/// <summary>
	/// Creates the object at z 0 and parents it to `under` when that is set. It then adds each
	/// given type in order through Add, so Obj("a", 1f, 2f) sits at (1, 2, 0).
	/// </summary>
	protected GameObject Obj(string name, float x = 0f, float y = 0f, params Type[] parts)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0f);
		// The parent setter keeps the world position, so the x and y given above still hold after
		// parenting.
		if (under != null) go.transform.parent = under;
		foreach (Type t in parts) Add(go, t);
		return go;
	}
	protected GameObject[] Objs(string name, int n, float x = 0f, float y = 0f, float dx = 0f, params Type[] parts)
	{
		// Object i is named name+i and placed at x + dx·i on the same y. For example, Objs("slot",
		// 2, -5f, 3.5f, 3f) gives slot0 at (-5, 3.5) and slot1 at (-2, 3.5).
		return Enumerable.Range(0, n).Select(i => Obj(name + i, x + dx * i, y, parts)).ToArray();
	}

	/// <summary>Gives the object a trigger box (on or off), a tag and, with body, a Rigidbody2D.</summary>
	protected static GameObject Box(GameObject go, bool on = true, string tag = null, bool body = false, float size = 1f)
	{
		// The box is always a trigger; `on` only decides whether it starts enabled. A null tag
		// leaves the object's tag as it is.
		BoxCollider2D b = go.AddComponent<BoxCollider2D>();
		b.isTrigger = true;
		b.enabled = on;
		b.size = new Vector2(size, size);
		if (tag != null) go.tag = tag;
		if (body) go.AddComponent<Rigidbody2D>();
		return go;
	}

	/// <summary>Fill, and empty arrays where a scene leaves a list empty.</summary>
	protected static T Ready<T>(T c) where T : Component
	{
		Fill(c);
		// Only array fields that are still null get a zero-length array of their element type.
		// Arrays already assigned before Ready, and fields of any other type, are left alone.
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (f.FieldType.IsArray && f.GetValue(c) == null) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
		return c;
	}

	/// <summary>A tool in the tray at the right, its collider off until its step.</summary>
	protected GameObject Tool(string name, float y, string tag, params Type[] parts)
	{
		// Every tool sits at x 6 with its collider off, and it also gets a Rigidbody2D and a
		// Renderer added after `parts`.
		GameObject o = Box(Obj(name, 6f, y, parts), false, tag, true);
		o.AddComponent<Renderer>();
		return o;
	}

	/// <summary>The child collider a tool shows only while held.</summary>
	protected GameObject Held(GameObject tool, string tag)
	{
		// The object is named after its tag. Its collider is enabled but the object starts
		// inactive, and a zero localPosition makes it sit exactly on the tool.
		GameObject c = Box(Obj(tag), true, tag);
		c.transform.parent = tool.transform;
		c.transform.localPosition = Vector3.zero;
		c.SetActive(false);
		return c;
	}

	/// <summary>One hold: picks the item up, rests on each point in turn, then lifts the finger.</summary>
	protected static void Sweep(GameObject go, float hold, params Vector3[] points)
	{
		// The whole hold lasts 0.04 s plus `hold` for each point. For example, five points at 0.1
		// s take 0.54 s before the finger lifts.
		Host.TouchDown(Host.ToScreen(go.transform.position));
		Run(0.02f);
		foreach (Vector3 p in points) { Host.TouchMove(Host.ToScreen(p)); Run(hold); }
		Host.TouchUp();
		Run(0.02f);
	}
	/// <summary>
	/// Positions are read when At is called, so later moves of those objects do not change the
	/// points.
	/// </summary>
	protected static Vector3[] At(params GameObject[] gos) { return gos.Select(g => g.transform.position).ToArray(); }
	/// <summary>
	/// Fires the button's listeners directly, with no touch or hit test.
	/// </summary>
	protected static void Click(GameObject go) { go.GetComponent<Button>().onClick.Invoke(); }
}

/// <summary>Level 8: the dance room, the face care and the outfits.</summary>
public class Level8Tests : Lv8to10Scene
{
	static readonly Vector3 face = new Vector3(-3f, 0f, 0f);

	/// <summary>
	/// The spot is an enabled 2×2 trigger at `face`, with no tag and no body, so each face step's
	/// drop lands on it.
	/// </summary>
	T Spot<T>() where T : MonoBehaviour, new() { return Box(Obj("spot", face.x, face.y), true, null, false, 2f).AddComponent<T>(); }

	[Fact]
	public void TheGirlDancesCaresForHerFaceAndChoosesAnOutfit()
	{
		Lv8_GM_PhongTapMua room = Make<Lv8_GM_PhongTapMua>("PhongTapMua");
		GameObject mua = Box(Obj("nhan_vat", face.x, face.y, typeof(SkeletonAnimation)));
		Lv8_Button_Mua girl = mua.AddComponent<Lv8_Button_Mua>();
		GameObject coGiao = Box(Obj("co_giao", 8f, 2f, typeof(SkeletonAnimation), typeof(AudioSource)));
		coGiao.GetComponent<AudioSource>().clip = Clip(1f);
		Lv8_Button_CoGiao teacher = coGiao.AddComponent<Lv8_Button_CoGiao>();
		// One shared object is given to both the girl and the teacher.
		teacher.helpCoGiao = girl.helpCoGiao = new GameObject("helpCoGiao");
		girl.co_giao = room.co_giao = coGiao;
		Ready(girl); Ready(teacher);
		GameObject phone = room.dien_thoai = Box(Obj("dien_thoai", 8f, -3f, typeof(Animation)), true, "lv8_dien_thoai", true);
		Ready(phone.AddComponent<Lv8_KeoDienThoai>()).enabled = false;
		GameObject vc = room.vc_dien_thoai = Box(Obj("vc_dien_thoai", face.x, face.y));
		Lv8_VaChamDienThoai call = vc.AddComponent<Lv8_VaChamDienThoai>();
		call.nhan_vat_1 = mua;
		call.chu_spa = Obj("chu_spa", 0f, 0f, typeof(Animator));
		call.clip = new[] { Clip(1f), Clip(1f) };
		// nhan_vat_2 is not assigned here. After Ready it is read, and its object is turned off.
		Ready(call).nhan_vat_2.gameObject.SetActive(false);
		vc.SetActive(false);
		GameObject rua = room.Rua_Mat = new GameObject("Rua_Mat");
		Ready(room);

		// From here until `under` is cleared, every Obj goes under Rua_Mat, which is hidden once
		// the whole group is built.
		under = rua.transform;
		Talker(Obj("nhan_vat_mat")).gameObject.AddComponent<Lv8_NhanVat>();
		Lv8_GM_Mat gm = Obj("GM_Mat").AddComponent<Lv8_GM_Mat>();
		gm.UI_ICON = Objs("ui_icon", 8);
		// Every public field whose name starts with "icon_" gets its own object with an Animation.
		// This must run before the icon_ fields are read below.
		foreach (FieldInfo f in typeof(Lv8_GM_Mat).GetFields().Where(f => f.Name.StartsWith("icon_"))) f.SetValue(gm, Obj(f.Name, 0f, 0f, typeof(Animation)));
		GameObject cleanser = gm.sua_rua_mat = Tool("sua_rua_mat", -4f, "lv8_sua_rua_mat", typeof(Animator));
		Ready(cleanser.AddComponent<Lv8_KeoVatPham>()).icon = gm.icon_sua_rua_mat;
		GameObject sponge = gm.bot_bien = Tool("bot_bien", -3f, "lv8_bot_bien", typeof(Animation));
		Ready(sponge.AddComponent<Lv8_KeoBotBien>());
		GameObject tap = gm.voi_nuoc = Tool("voi_nuoc", -2f, null);
		Lv8_KeoVoiNuoc water = tap.AddComponent<Lv8_KeoVoiNuoc>();
		water.col = Held(tap, "lv8_voi_nuoc");
		water.icon = gm.icon_voi_nuoc;
		Ready(water);
		GameObject spoon = gm.kem_duong_da = Tool("kem_duong_da", -1f, null);
		Lv8_KeoDuongDa cream = spoon.AddComponent<Lv8_KeoDuongDa>();
		cream.col = Held(spoon, "lv8_duong_da");
		cream.icon = gm.icon_kem_duong;
		Ready(cream);
		// Unlike the Tool items, the hand sits at (8, -4) with its collider off. Its drag script
		// is disabled right after Ready.
		GameObject hand = gm.ban_tay = Box(Obj("ban_tay", 8f, -4f), false, "lv8_ban_tay", true);
		Ready(hand.AddComponent<Lv8_KeoBanTay>()).enabled = false;
		GameObject steamer = gm.xong_hoi = Tool("xong_hoi", 0f, "lv8_xong_hoi", typeof(Animator));
		Ready(steamer.AddComponent<Lv8_KeoVatPham>()).icon = gm.icon_xong_hoi;
		GameObject pore = gm.cay_nan_mun = Tool("cay_nan_mun", 1f, "lv8_nan_mun");
		Ready(pore.AddComponent<Lv8_KeoCayNanMun>()).icon = gm.icon_cay_nan_mun;
		GameObject tweezers = gm.nhip = Tool("nhip", 2f, "lv8_nhip");
		Ready(tweezers.AddComponent<Lv8_KeoNhip>()).icon = gm.icon_nhip;
		GameObject cucumber = gm.dua_chuot = Tool("dua_chuot", 3f, "lv8_dua_chuot", typeof(Animation));
		Ready(cucumber.AddComponent<Lv8_KeoDuaChuot>());
		Ready(gm);

		Lv8_VaChamSuaRuaMat wash = Spot<Lv8_VaChamSuaRuaMat>();
		wash.sua_rua_mat = Objs("sua_rua_mat", 1);
		wash.trans_move = Ts(1);
		Ready(wash);
		Lv8_VaChamBotBien scrub = Ready(Spot<Lv8_VaChamBotBien>());
		scrub.sua_rua_mat = new[] { Obj("bot", 0f, 0f, typeof(Renderer)).GetComponent<Renderer>() };
		// ren is not assigned here and is read after Ready. Its alpha starts at 0, so the
		// mid-scrub check can see it rise.
		scrub.ren.material.color = new Color(1f, 1f, 1f, 0f);
		Lv8_VaChamVoiNuoc rinse = Spot<Lv8_VaChamVoiNuoc>();
		rinse.voi_nuoc = tap;
		// water.hieu_ung is read after Ready(water), so rinse shares that same object.
		rinse.hieu_ung = water.hieu_ung;
		Ready(rinse);
		Lv8_VaChamBanTay rub = Spot<Lv8_VaChamBanTay>();
		rub.ban_tay = hand;
		rub.sua_duong_da = Objs("sua_duong_da", 1);
		rub.trans_move_ban_tay = Ts(1);
		Ready(rub);
		Ready(Spot<Lv8_VaChamXongHoi>());

		Lv8_DuongDa dd = Obj("DuongDa").AddComponent<Lv8_DuongDa>();
		dd.muong_kem_duong_da = spoon;
		dd.hieu_ung = cream.hieu_ung;
		dd.helpItem = Objs("help", 5);
		Ready(dd);
		// Five spots with y 3.5 at x -7, -5.5, -4, -2.5 and -1, each given its index as stt.
		GameObject[] creamSpots = Objs("duong_da", 5, -7f, 3.5f, 1.5f);
		for (int i = 0; i < 5; i++) Ready(Box(creamSpots[i]).AddComponent<Lv8_VaChamDuongDa>()).stt = i;
		Lv8_NanMun nm = Obj("NanMun").AddComponent<Lv8_NanMun>();
		nm.action_nan_mun = pore;
		nm.helpMun = Objs("help", 6);
		Ready(nm);
		GameObject[] pimples = Objs("mun", 6, -7f, 3.5f, 1.5f, typeof(Renderer));
		for (int i = 0; i < 6; i++) Ready(Box(pimples[i]).AddComponent<Lv8_VaChamNanMun>()).stt = i;
		Lv8_NhoLongMay nl = Obj("NhoLongMay").AddComponent<Lv8_NhoLongMay>();
		nl.action_nhip = tweezers;
		nl.helpMun = Objs("help", 3);
		Ready(nl);
		// The hairs get bodies and are not passed through Ready.
		GameObject[] hairs = Objs("long_may", 3, -7f, 3.5f, 1.5f);
		for (int i = 0; i < 3; i++) Box(hairs[i], true, null, true).AddComponent<Lv8_VaChamNhoLongMay>().stt = i;

		Lv8_DuaChuot dc = Obj("DuaChuot").AddComponent<Lv8_DuaChuot>();
		// The second cucumber starts inactive at (6, 4), so its slot can only be filled once
		// something shows it.
		GameObject second = dc.ac_dua_chuot = Box(Obj("ac_dua_chuot", 6f, 4f, typeof(Animation)), true, "lv8_dua_chuot", true);
		second.AddComponent<Lv8_KeoDuaChuot>();
		second.SetActive(false);
		dc.dua_chuot = Objs("lat", 2);
		dc.helpItem = Objs("help", 2);
		dc.particle = Objs("particle", 2);
		dc.UI_Scroll = Obj("scroll", 0f, 0f, typeof(ScrollSnap));
		GameObject bar = dc.UI_Obj = Obj("UI_Obj", 20f, -4f);
		Ready(dc);
		GameObject[] slots = Objs("slot", 2, -5f, 3.5f, 3f);
		// Each slot gets the matching dua_chuot element. Only slot 1 sets stt; slot 0 keeps the
		// field's default.
		for (int i = 0; i < 2; i++) Box(slots[i]).AddComponent<Lv8_VaChamDuaChuot>().dua_chuot = dc.dua_chuot[i];
		slots[1].GetComponent<Lv8_VaChamDuaChuot>().stt = 1;

		Lv8_UI_Game outfits = Obj("UI_Game").AddComponent<Lv8_UI_Game>();
		outfits.UI_Obj = bar;
		// The six icons have y -4 and x from 15 to 25 in steps of 2. They are parented to the bar,
		// which starts at x 20.
		GameObject[] icons = Objs("icon", 6, 15f, -4f, 2f);
		for (int k = 0; k < 6; k++)
		{
			Box(icons[k]).AddComponent<Lv8_Button_Icon>().stt = k;
			icons[k].transform.parent = bar.transform;
		}
		outfits.UI_Scroll = Objs("scroll", 6, 0f, 0f, 0f, typeof(ScrollSnap));
		// The items start far off at x -200; each must reach x 0 when its icon is tapped.
		outfits.Obj_Item = Objs("item", 6, -200f);
		GameObject[] done = outfits.ButonDone = Objs("done", 6, 0f, 0f, 0f, typeof(Button));
		outfits.tick_done_UI = Objs("tick", 6);
		GameObject tick = outfits.tick_done = Obj("tick_done", 0f, 0f, typeof(Button));
		// The tick's button calls Complete on a Lv8_Button_Done_Action added to the same object.
		tick.GetComponent<Button>().onClick.AddListener(tick.AddComponent<Lv8_Button_Done_Action>().Complete);
		tick.SetActive(false);
		GameObject[] choose = Objs("chon", 6, 0f, 0f, 0f, typeof(Button));
		for (int k = 0; k < 6; k++)
		{
			// The loop variable k is one variable shared by every pass, so the done listener needs
			// this copy. Without it, each listener would see 6.
			int kk = k;
			Lv8_ChangeItem item = Ready(Obj("change" + k).AddComponent<Lv8_ChangeItem>());
			item.showObj = Objs("kieu", 2);
			choose[k].GetComponent<Button>().onClick.AddListener(() => item.change(1));
			done[k].GetComponent<Button>().onClick.AddListener(() => outfits.ButtonDone(kk));
		}
		Ready(outfits);
		under = null;
		// With `under` cleared first, the hide acts on the whole face-care group built above.
		rua.SetActive(false);

		Run(0.1f);
		Tap(mua); Run(3.6f);
		Tap(coGiao); Run(2.1f);
		Drag(phone, vc); Run(7f);
		Drag(cleanser, face); Run(3.6f);
		// The scrub is split in two so the foam can be checked partway. Its alpha must be between
		// 0.3 and 0.7, not still 0 and not yet full.
		Drag(sponge, face, 2.5f);
		Assert.InRange(scrub.ren.material.color.a, 0.3f, 0.7f);
		Assert.False(scrub.hieu_ung == null);
		Run(0.4f);
		Drag(sponge, face, 3f); Run(1.2f);
		Drag(tap, face); Run(1.2f);
		Sweep(spoon, 0.1f, At(creamSpots)); Run(1.2f);
		Drag(hand, face); Run(3.5f);
		Drag(steamer, face); Run(6.5f);
		// Each pimple is held for 2 s, while the cream spots and hairs are only held for 0.1 s.
		Sweep(pore, 2f, At(pimples)); Run(1.2f);
		Sweep(tweezers, 0.1f, At(hairs)); Run(1.2f);
		Drag(cucumber, slots[0]); Run(0.7f);
		Drag(second, slots[1]); Run(4f);
		// After both cucumber halves are placed, the outfit bar must have moved from x 20 to x 0.
		Assert.Equal(0f, bar.transform.position.x);
		// Each outfit is done in turn: tap its icon, check its item is at x 0, choose once, then
		// press done.
		for (int k = 0; k < 6; k++)
		{
			Tap(icons[k]); Run(0.7f);
			Assert.Equal(0f, outfits.Obj_Item[k].transform.position.x);
			Click(choose[k]);
			Click(done[k]); Run(0.7f);
		}
		Click(tick); Run(0.1f);
		Assert.Empty(Host.errors);
		Assert.True(boxFinish.activeSelf);
	}
}
