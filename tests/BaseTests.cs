/*
 * Drives two level scripts with simulated touches to check the shared drag and tap behaviour. A
 * dragged item follows the finger and returns home when dropped away from any target. It ignores a
 * press while returning and does nothing when its script is disabled. A tap button turns its
 * collider off and fires once. Each test builds its objects, then lets them start with a short Run
 * before touching.
 */
using UnityEngine;
using Xunit;

/// <summary>The drag base (CanHold) and the tap base (ButtonOver), through touches on real level scripts.</summary>
public class BaseTests : Scene
{
	[Fact]
	public void DragMovesTheItemAndARelease_AwayFromTargets_SendsItBack()
	{
		// Home is where the item sits when picked up, (2, 1).
		Lv1_KeoSuaTam item = Fill(Touchable<Lv1_KeoSuaTam>("sua_tam", 2f, 1f));
		item.gameObject.AddComponent<Rigidbody2D>();
		Run(0.1f);

		Host.TouchDown(Host.ToScreen(item.transform.position));
		Run(0.02f);
		// The help hint hides while the item is held and shows again after the release.
		Assert.False(item.helpAction.activeSelf);
		Host.TouchMove(Host.ToScreen(new Vector3(-3f, -2f, 0f)));
		Run(0.1f);
		// Two decimals allow for the screen-to-world round trip.
		Assert.Equal(-3f, item.transform.position.x, 2);
		Assert.Equal(-2f, item.transform.position.y, 2);

		Host.TouchUp();
		// One second covers the slide back, which ends exactly on the start.
		Run(1f);
		Assert.True(item.helpAction.activeSelf);
		Assert.Equal(new Vector3(2f, 1f, 0f), item.transform.position);
	}

	[Fact]
	public void APressWhileTheItemSlidesBackIsNotTaken_ItsHomeStaysWhereItWasPickedUp()
	{
		Lv1_KeoSuaTam item = Fill(Touchable<Lv1_KeoSuaTam>("sua_tam", 2f, 1f));
		Run(0.1f);
		Drag(item.gameObject, new Vector3(-4f, -3f, 0f));
		Run(0.1f);
		// The first drop was at (-4, -3), so after 0.1 s the item is still sliding when this press
		// comes. The press is ignored and the item ends at (2, 1), not (4, 3).
		Drag(item.gameObject, new Vector3(4f, 3f, 0f));
		Run(1f);
		Assert.Equal(new Vector3(2f, 1f, 0f), item.transform.position);
	}

	[Fact]
	public void ADisabledDragScriptNeitherMovesNorCallsItsHooks()
	{
		Lv1_KeoSuaTam item = Fill(Touchable<Lv1_KeoSuaTam>("sua_tam", 2f, 1f));
		// Disabled before the first Run, so the script never handles the drag.
		item.enabled = false;
		Run(0.1f);
		Drag(item.gameObject, new Vector3(-3f, -2f, 0f));
		Assert.Equal(new Vector3(2f, 1f, 0f), item.transform.position);
		// The hint stays on because no hook ran to hide it.
		Assert.True(item.helpAction.activeSelf);
	}

	[Fact]
	public void ATapTurnsTheColliderOffAndClicksOnce_ADisabledButtonDoesNotClick()
	{
		Lv1_Button_XaNuoc tap = Fill(Touchable<Lv1_Button_XaNuoc>("voi_nuoc", 1f, 0f));
		tap.particle_voi_nuoc.SetActive(false);
		Lv1_Button_XaNuoc off = Fill(Touchable<Lv1_Button_XaNuoc>("voi_nuoc_2", -2f, 0f));
		off.particle_voi_nuoc.SetActive(false);
		off.enabled = false;
		Run(0.1f);

		// After one tap the collider is off so no second tap can reach it, the water particle is
		// on and the hint is hidden.
		Tap(tap.gameObject);
		Assert.False(tap.GetComponent<Collider2D>().enabled);
		Assert.True(tap.particle_voi_nuoc.activeSelf);
		Assert.False(tap.helpAction.activeSelf);

		// The disabled copy leaves its collider and particle as they were.
		Tap(off.gameObject);
		Assert.True(off.GetComponent<Collider2D>().enabled);
		Assert.False(off.particle_voi_nuoc.activeSelf);
	}
}
