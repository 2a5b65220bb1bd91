/// <summary>
/// Clicking completes the level through GM_Complete_Level, then hides this button.
/// </summary>
public class Lv3_Button_Complete : ButtonOver
{
	public override void Click()
	{
		GM_Complete_Level.ins.Complete();
		gameObject.SetActive(false);
	}
}
