/*
 * Plays level 10 by wiring a stage builder and a dance show into the shared fixture, then tapping
 * and dragging in the order the level expects. The constructor builds the floor button, four stage
 * props with their collision targets, the bouquet and confetti with theirs, five dance icons and
 * the show manager. BuildTheStage takes the level from its start to the dances. The tests then
 * check the full run, the looped dance music and the reaction to wrong taps. The Run times between
 * inputs let each animation finish first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

/// <summary>Level 10: the stage is built, five dances, the bouquet, the confetti and the photo.</summary>
public class Level10Tests : Lv8to10Scene
{
	/// <summary>
	/// Kept as fields so BuildTheStage and the tests can reach what the constructor built.
	/// </summary>
	Lv10_GM_MuaBale show;
	GameObject menu, nen, rem, bg, denTrai, denPhai, thay, done, boHoa, phao;
	GameObject[] vc, icons;

	public Level10Tests()
	{
		Lv10_GM_GhepSanKhau g = Make<Lv10_GM_GhepSanKhau>("GhepSanKhau");
		g.nen_san_khau = nen = Box(Obj("nen", 0f, -4f), false);
		Ready(nen.AddComponent<Lv10_Button_NenSanKhau>());
		g.rem_san_khau = rem = Prop("rem", "lv10_rem");
		g.backgournd = bg = Prop("background", "lv10_background_sk");
		g.den_trai = denTrai = Prop("den_trai", "lv10_den_trai");
		g.den_phai = denPhai = Prop("den_phai", "lv10_den_phai");
		// The three stage destinations share one point.
		g.trans_rem = g.trans_background = g.trans_den = Pt(5f, 3f);
		g.nen = Objs("nen", 3); g.rem = Objs("rem", 3); g.background = Objs("bg", 3); g.den = Objs("den", 3);
		g.objScroll = Make<ScrollSnap>("scroll");
		// The menu starts off screen at x = -222, and building the stage is checked to bring it to
		// x = 0.
		g.objUI = menu = Obj("objUI", -222f, 0f);
		g.ButtonDone = done = Obj("done", 0f, 0f, typeof(Button), typeof(Lv10_Button_DoneSanKhau));
		done.SetActive(false);
		Ready(g);
		thay = Obj("thay", 0f, 0f, typeof(Button));
		thay.AddComponent<Lv10_Button_ThayDoi>().type = "nen";
		// Four targets in a row at y 3, two units apart from x -6. The curtain and backdrop use
		// Lv10_VaChamSanKhau and the two lights use Lv10_VaChamDen, each tagged to match its prop.
		// The bouquet and confetti targets are appended, so they are vc[4] and vc[5].
		vc = new[] { "lv10_rem", "lv10_background_sk", "lv10_den_trai", "lv10_den_phai" }.Select((tag, i) =>
		{
			GameObject o = Box(Obj("vc_" + tag, -6f + 2f * i, 3f));
			if (i < 2) Ready(o.AddComponent<Lv10_VaChamSanKhau>()).tag = tag;
			else Ready(o.AddComponent<Lv10_VaChamDen>()).tag = tag;
			return o;
		}).Concat(new[] { Box(Obj("vc_bo_hoa", -6f, 0f, typeof(Lv10_VachamBoHoa))), Box(Obj("vc_phao", -3f, 0f, typeof(Lv10_VaChamPhaoHoa))) }).ToArray();

		show = Obj("MuaBale", 0f, 0f, typeof(AudioSource)).AddComponent<Lv10_GM_MuaBale>();
		show.GetComponent<AudioSource>().clip = Clip(1f);
		show.icon = icons = Objs("icon", 5, -4f, -4f, 2f);
		// Each icon's Lv6_Button_Nhay gets its index as num, which is how the tests pick a dance.
		for (int i = 0; i < 5; i++) Box(icons[i], false).AddComponent<Lv6_Button_Nhay>().num = i;
		show.item_dialog = Objs("item", 5);
		foreach (GameObject o in show.item_dialog) o.SetActive(false);
		show.ban_nv = Objs("ban_nv", 2);
		show.trans_ban_nv = Ts(2);
		show.bo_hoa = boHoa = Prop("bo_hoa", "lv10_bo_hoa");
		show.phao_giay = phao = Prop("phao_giay", "lv10_phao_hoa");
		show.trans_bo_hoa = show.trans_phao_giay = Pt(5f, 3f);
		// The score bar starts empty, and the full run expects 0.99.
		Ready(show).tinh_diem.fillAmount = 0f;
	}

	/// <summary>
	/// Builds a draggable prop carrying the given tag. Its Lv10_KeoRem starts disabled, so it moves
	/// only once the level enables it.
	/// </summary>
	GameObject Prop(string name, string tag)
	{
		GameObject o = Box(Obj(name, 8f, -3f, typeof(Animation)), true, tag, true);
		Ready(o.AddComponent<Lv10_KeoRem>()).enabled = false;
		return o;
	}

	/// <summary>From the start to the dance: the floor, the curtain, the backdrop, both lights, a change and Done.</summary>
	void BuildTheStage()
	{
		Run(2.3f);
		Tap(nen); Run(3.2f);
		Drag(rem, vc[0]); Run(3.2f);
		Drag(bg, vc[1]); Run(3.2f);
		Drag(denTrai, vc[2]); Run(3.2f);
		Drag(denPhai, vc[3]); Run(2.5f);
		Assert.Equal(0f, menu.transform.position.x);
		Click(thay); Run(0.1f);
		Click(done); Run(4f);
	}

	[Fact]
	public void TheShowIsBuiltDancedAndPhotographed()
	{
		BuildTheStage();
		// The dances go in the order 0, 1, 3, 4, 2, each given 6.5 s to finish.
		foreach (int k in new[] { 0, 1, 3, 4, 2 }) { Tap(icons[k]); Run(6.5f); }
		Run(3f);
		Drag(boHoa, vc[4]); Run(1.5f);
		Drag(phao, vc[5]); Run(9f);
		Assert.Empty(Host.errors);
		Assert.Equal(0.99f, show.tinh_diem.fillAmount, 3);
		// Level 10 is saved as reached and the finish box is shown.
		Assert.Equal(10, PlayerPrefs.GetInt("lv"));
		Assert.True(boxFinish.activeSelf);
	}

	[Fact]
	public void EachDanceLoopsItsClipInPlaceOfThePreviousOne()
	{
		BuildTheStage();
		Tap(icons[0]); Run(6.5f);
		Tap(icons[1]); Run(1f);
		// Exactly one looping source is left, playing effect 4 for the second dance, so starting a
		// dance stops the previous loop.
		Assert.Equal(new[] { sound.effect[4] }, sound.GetComponents<AudioSource>().Where(s => s.isPlaying && s.loop).Select(s => s.clip));
	}

	[Fact]
	public void AWrongIconOrATapDuringADance_GetsTheNegativeReactionAndDoesNotAdvance()
	{
		BuildTheStage();
		// Icon 2 first is wrong: one negative reaction, nothing on track 0, and the first dance's
		// dialog stays up.
		Tap(icons[2]);
		Run(1f);
		Assert.Equal(1, Che());
		Assert.Null(show.nhan_vat.state.GetCurrent(0));
		Assert.True(show.item_dialog[0].activeSelf);

		// Icon 0 is right and starts the first dance. Tapping icon 1 during it counts a second
		// negative, and the dialog shows that dance 1 is still the next expected.
		Tap(icons[0]); Run(1f);
		Assert.Equal("dung2", show.nhan_vat.state.GetCurrent(0).AnimationName);
		Tap(icons[1]); Run(6f);
		Assert.Equal(2, Che());
		Assert.True(show.item_dialog[1].activeSelf);
		Assert.False(show.item_dialog[3].activeSelf);

		foreach (int k in new[] { 1, 3, 4 }) { Tap(icons[k]); Run(6.5f); }
		// After 1, 3 and 4, icon 2 is tapped twice. The second tap lands during that dance and
		// adds a third negative without errors.
		Tap(icons[2]); Run(1f);
		Tap(icons[2]); Run(0.1f);
		Assert.Empty(Host.errors);
		Assert.Equal(3, Che());
	}
}
