/*
 * Builds Level 5 and plays it: the pen signs the list first, then the nine items must go into the
 * bag one at a time, in the order the dialog shows them. The GM holds nine dialog objects and five
 * ticks, all hidden at first, and the bag's collider stays off until the signature is done.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level 5 (packing): the pen on the list, then the nine items in the dialog's order.</summary>
public class Level5Tests : LevelScene
{
	Lv5_GM_Game gm;
	Lv5_ButViet pen;
	Lv5_VaChamTui bag;
	Lv5_KeoVatPham[] items = new Lv5_KeoVatPham[9];

	public Level5Tests()
	{
		gm = Fill(Make<Lv5_GM_Game>("GM_Game"));
		gm.gameObject.AddComponent<AudioSource>().clip = Clip();
		gm.item_dialog = Gos(9, false);
		gm.tick = Gos(5, false);
		bag = Fill(Touchable<Lv5_VaChamTui>("tui", 0f, 3f));
		bag.GetComponent<Collider2D>().enabled = false;
		bag.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
		gm.va_cham_vat_pham = bag.gameObject;
		for (int i = 0; i < 9; i++)
		{
			// Items lie in a row at x -8, -6, and so on to 8, each with stt equal to its index.
			items[i] = Touchable<Lv5_KeoVatPham>("vat_pham_" + i, -8f + 2f * i, -3f);
			items[i].gameObject.AddComponent<SpriteRenderer>();
			items[i].tag = "lv5_vat_pham";
			items[i].stt = i;
		}
		Lv5_Popup_List list = Fill(Make<Lv5_Popup_List>("popup_list"));
		pen = Fill(Touchable<Lv5_ButViet>("but_viet"));
		pen.GetComponent<Collider2D>().enabled = false;
		pen.gameObject.SetActive(false);
		list.but_viet = pen.gameObject;
		// The pen's resting point is the first stroke's start, (-4, 1).
		list.trans_but_viet.position = new Vector3(-4f, 1f, 0f);
		pen.chu_ky_done = Gos(2, false);
		pen.cur_image = new[] { Make<Image>("ky_0"), Make<Image>("ky_1") };
		pen.trans_start = new[] { Pt(-4f, 1f), Pt(-4f, 0f) };
		pen.trans_move = new[] { Pt(-1f, 1f), Pt(-1f, 0f) };
		// Both strokes start empty; a finished signature leaves cur_image[1] at fill 1.
		foreach (Image im in pen.cur_image) im.fillAmount = 0f;
		Run(0.1f);
	}

	void ToThePen()
	{
		Run(3f);
		Assert.True(pen.GetComponent<Collider2D>().enabled);
		Tap(pen.gameObject);
		Run(12f);
		Assert.Equal(1f, pen.cur_image[1].fillAmount);
		Assert.True(gm.item_dialog[0].activeSelf);
		Assert.True(bag.GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void PenThenTheNineItemsInTheDialogsOrder_CompleteTheLevel()
	{
		ToThePen();
		for (int i = 0; i < 9; i++)
		{
			Assert.False(boxFinish.activeSelf);
			Assert.True(gm.item_dialog[i].activeSelf);
			Drag(items[i].gameObject, bag.gameObject);
			Run(7f);
			Assert.True(items[i] == null);
		}
		// Nine items end with the last of the five ticks showing.
		Assert.True(gm.tick[4].activeSelf);
		AssertCompleted();
	}

	[Fact]
	public void TheBagRefusesAWrongItemAndCountsTheRightOne()
	{
		ToThePen();
		Vector3 home = items[1].transform.position;
		Drag(items[1].gameObject, bag.gameObject);
		Run(3f);
		// Item 1 out of turn is refused: it returns to where it started, the bag stays open and
		// its count stays 0.
		Assert.Equal(home, items[1].transform.position);
		Assert.True(bag.GetComponent<Collider2D>().enabled);
		Assert.Equal(0, bag.stt);

		Drag(items[0].gameObject, bag.gameObject);
		Run(1f);
		Assert.True(items[0] == null);
		Assert.Equal(1, bag.stt);
		// The right item raises stt to 1 and plays the cuoi animation on the bag's nv.
		Assert.Equal("cuoi", bag.nv.state.GetCurrent(0).AnimationName);
		Run(6f);
		Assert.True(gm.tick[0].activeSelf);
		// Six seconds later the first tick shows and the dialog moves on to item 1, which the bag
		// then takes.
		Assert.True(gm.item_dialog[1].activeSelf);
		Drag(items[1].gameObject, bag.gameObject);
		Run(1f);
		Assert.True(items[1] == null);
		Assert.Empty(Host.errors);
	}
}
