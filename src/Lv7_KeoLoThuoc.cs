/*
 * Draggable handle. Holding it hides its own hint and asks the Lv7_LoThuoc singleton to show the
 * first unfinished step hint. Ending the move restores the hint and hides those step hints.
 */
using UnityEngine;

public class Lv7_KeoLoThuoc : CanHold
{
    public GameObject helpItem;
    public override void Prepare()
    {
    }

    public override void StartHold()
    {
        helpItem.SetActive(false);
        Lv7_LoThuoc.ins.ShowHelp();
    }

    public override void Moving()
    {
    }

    public override void EndMove()
    {
        helpItem.SetActive(true);
        Lv7_LoThuoc.ins.HideHelp();
    }

    public override void FinishHold()
    {
    }

    public override void End()
    {
    }
}
