/*
 * Draggable item that hides its own hint while held and calls callHelp(true) on the linked
 * Lv7_Col_Nhip. When the move ends, it restores the hint and calls callHelp(false).
 */
using UnityEngine;

public class Lv7_KeoNhip : CanHold
{
    public Lv7_Col_Nhip colNhip;
    public GameObject helpItem;
    public bool isGap;
    public override void Prepare()
    {
    }

    public override void StartHold()
    {
        helpItem.SetActive(false);
        colNhip.callHelp(true);
    }

    public override void Moving()
    {
    }

    public override void EndMove()
    {
        helpItem.SetActive(true);
        colNhip.callHelp(false);
    }

    public override void FinishHold()
    {
    }

    public override void End()
    {
    }
}
