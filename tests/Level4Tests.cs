/*
 * Builds both scenes of Level 4 in one test and plays them in order: the child is dragged into the
 * bus in Canh_1, then Canh_2 replaces it for the letter, the registration form, the signature, the
 * photo and the coffee. Most objects start with colliders off or hidden, so the level's own code
 * has to switch each one on before the next tap or drag, and the asserts between steps check each
 * of these hand-offs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level 4 (bus and school): into the bus, off at school, the letter, the form, the coffee.</summary>
public class Level4Tests : LevelScene
{
	[Fact]
	public void BusLetterFormPenPhotoAndCoffee_CompleteTheLevel()
	{
		GameObject canh1 = new GameObject("Canh_1"), canh2 = new GameObject("Canh_2");
		Lv4_KeoNhanVatVaoXe kid = Fill(Touchable<Lv4_KeoNhanVatVaoXe>("nhan_vat", -5f, -2f));
		kid.tag = "lv4_nhan_vat";
		kid.enabled = false;
		Lv4_XeBuzz bus = Touchable<Lv4_XeBuzz>("xe_buzz", 12f, 0f);
		bus.gameObject.AddComponent<AudioSource>().clip = Clip();
		bus.GetComponent<Collider2D>().enabled = false;
		Lv4_VaChamXe door = Touchable<Lv4_VaChamXe>("va_cham_xe", 12f, 0f);
		door.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
		// The door is a hidden child of the bus with a kinematic body, so it moves with the bus.
		door.transform.SetParent(bus.transform);
		door.gameObject.SetActive(false);
		bus.transform.SetParent(canh1.transform);
		kid.transform.SetParent(canh1.transform);
		bus.nhan_vat = kid.gameObject;
		bus.va_cham_xe = door.gameObject;
		bus.Canh_1 = canh1;
		bus.Canh_2 = canh2;
		bus.trans_xe_1 = Pt(2f, 0f);
		Fill(bus);

		Lv4_NhanVat pupil = Make<Lv4_NhanVat>("nhan_vat_2", -3f, 2f);
		pupil.gameObject.AddComponent<Animator>();
		pupil.gameObject.AddComponent<AudioSource>();
		pupil.clip = Clips(3);
		Lv4_VaChamLaThu teacher = Fill(Touchable<Lv4_VaChamLaThu>("co_giao", 4f, 1f));
		teacher.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
		pupil.co_giao = teacher.gameObject.AddComponent<SkeletonAnimation>();
		Lv4_KeoLaThu letter = Fill(Touchable<Lv4_KeoLaThu>("la_thu", -4f, -2f));
		letter.tag = "lv4_la_thu";
		letter.gameObject.AddComponent<Animation>();
		Lv4_Button_LamHoSo form = Touchable<Lv4_Button_LamHoSo>("ho_so_dang_ky", 12f, 3f);
		form.gameObject.AddComponent<Animation>();
		Make<Lv4_GM_LamHoSo>("GM_LamHoSo").ho_so_dang_ky = form.gameObject;

		Lv4_Popup_DangKy popup = Make<Lv4_Popup_DangKy>("popup_dang_ky");
		// The popup starts at zero scale.
		popup.transform.localScale = Vector3.zero;
		Lv4_ButViet pen = Fill(Touchable<Lv4_ButViet>("but_viet", 8f, -4f));
		pen.GetComponent<Collider2D>().enabled = false;
		pen.gameObject.SetActive(false);
		pen.chu_ky_done = Gos(2, false);
		pen.cur_image = new[] { Make<Image>("ky_0"), Make<Image>("ky_1") };
		// Two signature strokes, each from its trans_start point to its trans_move point.
		pen.trans_start = new[] { Pt(-2f, 0f), Pt(-2f, -1f) };
		pen.trans_move = new[] { Pt(1f, 0f), Pt(1f, -1f) };
		Lv4_Button_DanAnh photo = Fill(Touchable<Lv4_Button_DanAnh>("anh_the", 8f, 4f));
		photo.gameObject.AddComponent<Animation>();
		photo.gameObject.SetActive(false);
		Lv4_KeoLyCaFe cup = Touchable<Lv4_KeoLyCaFe>("ly_ca_fe", -6f, -4f);
		cup.gameObject.AddComponent<SpriteRenderer>();
		cup.subItem = Make<SpriteRenderer>("cafe").gameObject;
		cup.GetComponent<Collider2D>().enabled = false;
		Fill(cup);
		Lv4_VaChamLyCaFe drink = Fill(Touchable<Lv4_VaChamLyCaFe>("uong_ca_fe", 6f, -3f));
		drink.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
		popup.but_viet = pen.gameObject;
		popup.anh_the = photo.gameObject;
		popup.ly_ca_fe = cup.gameObject;
		popup.trans_but_viet = Pt(-3f, -3f);
		popup.trans_anh_the = Pt(3f, -3f);
		popup.particle_done = Gos(2, false);
		Fill(popup);
		popup.ho_so_tren_ban.SetActive(false);
		// Every school object goes under Canh_2, so hiding Canh_2 hides them all until the bus
		// scene ends.
		foreach (Component c in new Component[] { pupil, teacher, letter, form, popup, pen, photo, cup, drink })
			c.transform.SetParent(canh2.transform);
		canh2.SetActive(false);
		Run(0.1f);

		Run(4f);
		// Four seconds in, the child's drag script must already be enabled.
		Assert.True(kid.enabled);
		Drag(kid.gameObject, door.gameObject);
		Run(13f);
		// Thirteen seconds after the drop the child has shrunk to zero scale and the bus's help
		// object is showing.
		Assert.Equal(Vector3.zero, kid.transform.localScale);
		Assert.True(bus.helpXeBuzz.activeSelf);
		// Taps a world point 0.3 units up and right of the bus's position rather than the bus
		// object itself.
		Tap(bus.transform.position + new Vector3(0.3f, 0.3f, 0f));
		Run(4.5f);
		Assert.True(canh2.activeSelf);
		// Canh_1 is destroyed, not just hidden, once Canh_2 opens.
		Assert.True(canh1 == null);

		Drag(letter.gameObject, teacher.gameObject);
		// The letter is destroyed at the drop itself, before any time runs.
		Assert.True(letter == null);
		Run(3f);
		// The form has slid to local x -2.7, compared to three decimal places, and is playing its
		// animation.
		Assert.Equal(-2.7f, form.transform.localPosition.x, 3);
		Assert.True(form.GetComponent<Animation>().isPlaying);
		Tap(form.gameObject);
		Run(2f);
		Assert.False(form.gameObject.activeSelf);
		// Tapping the form hides it and turns the pen's collider on.
		Assert.True(pen.GetComponent<Collider2D>().enabled);
		Tap(pen.gameObject);
		Run(7.5f);
		// 7.5 s after the tap both strokes are done and the photo has moved to its point on the
		// popup.
		Assert.True(pen.chu_ky_done[1].activeSelf);
		Assert.Equal(popup.trans_anh_the.position, photo.transform.position);
		Tap(photo.gameObject);
		Run(5f);
		Assert.True(popup.ho_so_tren_ban.activeSelf);
		// The photo step puts the form on the desk and arms the coffee cup.
		Assert.True(cup.GetComponent<Collider2D>().enabled);
		Drag(cup.gameObject, drink.gameObject);
		Run(4.5f);
		Assert.Equal("noi", pupil.GetComponent<Animator>().trigger);
		// The level is still unfinished 4.5 s after the coffee and finished one second later.
		Assert.False(boxFinish.activeSelf);
		Run(1f);
		AssertCompleted();
	}
}
