/// <summary>
/// Clicking passes this button's stt index to Lv3_PopupChaiLuoc.actiocChaiToc.
/// </summary>
public class Lv3_Button_ChonKieuToc : ButtonOver
{
	public int stt;

	public override void Click()
	{
		Lv3_PopupChaiLuoc.ins.actiocChaiToc(stt);
	}
}
