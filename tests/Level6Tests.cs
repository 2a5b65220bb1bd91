/*
 * Builds Level 6's two scenes and plays them: in CanhTruongMua the teacher talks, the disc
 * player's popup is worked through, and the child is tapped four times; the fourth tap ends that
 * scene and opens Canh_Xe_CuuThuong, where tapping the ambulance completes the level. Lv6_GM_Game
 * holds both scenes and the speech clips, and each Run is timed so a tap comes after the previous
 * reaction has switched the next collider on.
 */
using UnityEngine;
using Xunit;

/// <summary>Level 6: the school exercise, then the ambulance, played by taps and drags from Lv6_GM_Game.Start.</summary>
public class Level6Tests : LevelScene
{
	readonly Lv6_GM_Game gm;
	readonly Lv6_Button_DauDia player;
	readonly Lv6_Button_Open off, on;
	readonly Lv6_KeoDiaVaoKhay disc;
	readonly Lv6_VaChamKhayDia tray;
	readonly Lv6_Button_NhanVat child;
	readonly Lv6_XeCuuThuong ambulance;
	readonly GameObject school;

	/// <summary>
	/// Turns the collider off so the object waits for the level to arm it, then fills it.
	/// </summary>
	static T Shut<T>(T button) where T : Component
	{
		button.GetComponent<Collider2D>().enabled = false;
		return Fill(button);
	}

	public Level6Tests()
	{
		// The school scene: the child and the disc player wait with their colliders off.
		school = new GameObject("CanhTruongMua");
		child = Shut(Touchable<Lv6_Button_NhanVat>("nhan_vat", 0f, 0f));
		child.gameObject.AddComponent<SkeletonAnimation>();
		player = Touchable<Lv6_Button_DauDia>("dau_dia", 5f, 3f);
		child.transform.SetParent(school.transform);
		player.transform.SetParent(school.transform);

		// The disc player's popup: Off, a disc for the tray, then On.
		Lv6_Popup_DauDia popup = Make<Lv6_Popup_DauDia>("popup_dau_dia");
		player.popup = popup.gameObject;
		popup.gameObject.SetActive(false);
		Shut(player);
		off = Shut(Touchable<Lv6_Button_Open>("off", -4f, -3f));
		// isClose marks this button as Off.
		off.isClose = true;
		on = Shut(Touchable<Lv6_Button_Open>("on", -2f, -3f));
		tray = Fill(Touchable<Lv6_VaChamKhayDia>("khay_dia", 4f, -3f));
		disc = Touchable<Lv6_KeoDiaVaoKhay>("dia", 0f, -3f);
		disc.tag = "lv6_dia_cd";
		disc.gameObject.AddComponent<SpriteRenderer>();
		disc.enabled = false;
		Fill(disc);
		popup.button_Off = off.gameObject; popup.button_On = on.gameObject;
		popup.khay_dia = tray.gameObject; popup.dia = new[] { disc.gameObject };
		Fill(popup);

		// The ambulance scene, hidden until the school scene ends.
		GameObject canhXe = new GameObject("Canh_Xe_CuuThuong");
		ambulance = Fill(Touchable<Lv6_XeCuuThuong>("xe", -5f, 3f));
		ambulance.transform.SetParent(canhXe.transform);
		canhXe.SetActive(false);

		gm = Make<Lv6_GM_Game>("GM_Game");
		gm.gameObject.AddComponent<AudioSource>();
		gm.nhan_vat = child.GetComponent<SkeletonAnimation>();
		gm.dau_dia = player.gameObject;
		gm.CanhTruongMua = school;
		gm.Canh_Xe_CuuThuong = canhXe;
		gm.clip = Clips(2, 2f);
		Fill(gm);
		// The teacher Fill made goes under the school scene, so it is destroyed together with it.
		gm.co_giao.transform.SetParent(school.transform);
	}

	/// <summary>
	/// The name of the animation playing on track 0.
	/// </summary>
	string Pose(SkeletonAnimation s) { return s.state.GetCurrent(0).AnimationName; }

	/// <summary>The teacher speaks, the disc player's popup runs (Off, disc on the tray, On), and the child is armed.</summary>
	void PlayTheDiscs()
	{
		Run(0.6f);
		// At 0.6 s the teacher is in the noichuyen pose and the first clip is playing.
		Assert.Equal("noichuyen", Pose(gm.co_giao));
		Assert.Equal(gm.clip[0], gm.GetComponent<AudioSource>().clip);
		Run(2.5f);
		Tap(player.gameObject);
		Run(1f);
		Tap(off.gameObject);
		Run(1.1f);
		Drag(disc.gameObject, tray.gameObject);
		// The disc shows on the tray at the drop itself, before any time runs.
		Assert.True(tray.dia_tren_khay.activeSelf);
		Run(1f);
		Tap(on.gameObject);
		Run(1.8f);
		Assert.True(child.GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void Level6_PlaysFromTheTeacherToTheAmbulance()
	{
		PlayTheDiscs();
		// The last wait, 8.6 s, is the 3.6 s fall plus 3.1 s until the second clip plus 1.9 s
		// until the ambulance scene shows, as the next test times it.
		float[] steps = { 6.1f, 3.6f, 3.6f, 8.6f };
		foreach (float s in steps) { Tap(child.gameObject); Run(s); }
		Tap(ambulance.gameObject);
		Run(10.1f);
		AssertCompleted();
	}

	[Fact]
	public void TheChild_RearmsAfterEachOfTheFirstThreeTaps_TheFourthEndsTheSchoolScene()
	{
		PlayTheDiscs();
		Collider2D box = child.GetComponent<Collider2D>();
		float[] steps = { 6.1f, 3.6f, 3.6f };
		string[] poses = { "cangco2", "dung4", "dung5" };
		for (int i = 0; i < 3; i++)
		{
			Tap(child.gameObject);
			// Each tap turns the child's collider off at once, so no second tap can land during
			// the pose.
			Assert.False(box.enabled);
			Run(steps[i] - 0.5f);
			// Half a second before the step ends the pose is still playing; at its end the child
			// is back in dung1 with the collider on again.
			Assert.Equal(poses[i], Pose(gm.nhan_vat));
			Run(0.5f);
			Assert.Equal("dung1", Pose(gm.nhan_vat));
			Assert.True(box.enabled);
			Assert.False(gm.Canh_Xe_CuuThuong.activeSelf);
		}
		Tap(child.gameObject);
		Run(3.6f);
		// The fourth tap plays nga; at 6.7 s the second clip is playing while the school still
		// exists, and at 8.6 s the ambulance scene shows and the school is destroyed.
		Assert.Equal("nga", Pose(gm.nhan_vat));
		Run(3.1f);
		Assert.Equal(gm.clip[1], gm.GetComponent<AudioSource>().clip);
		Assert.True(school != null);
		Run(1.9f);
		Assert.True(gm.Canh_Xe_CuuThuong.activeSelf);
		Assert.True(school == null);
	}
}
