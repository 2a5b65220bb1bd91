/*
 * A draggable item that raises its sorting order to 100 while held so it draws above other
 * sprites, and restores the cached order on drop. It reports its stt to Lv5_GM_Game.callHelp on
 * each hold and drop, so the help hint hides during a drag and returns after it.
 */
using UnityEngine;

public class Lv5_KeoVatPham : CanHold
{
    public int stt;
    Renderer ren;
    int order;
    public override void Prepare()
    {
        ren = GetComponent<Renderer>();
        // EndMove restores this value, so Prepare must set ren and order before any hold begins.
        order = ren.sortingOrder;
    }
    public override void StartHold()
    {
        ren.sortingOrder = 100;
        Lv5_GM_Game.ins.callHelp(stt, false);
    }
    public override void Moving()
    {
    }
    public override void EndMove()
    {
        ren.sortingOrder = order;
        Lv5_GM_Game.ins.callHelp(stt, true);
    }
    public override void FinishHold()
    {
    }
    public override void End()
    {
    }

    public void hideHelp()
    {
        
    }
}
