/*
 * Draggable item that hides its action hint while held and shows it again when the move ends.
 * hideHelp lets other code turn the hint off outside those hooks.
 */
using UnityEngine;

public class Lv7_KeoMayXQuang : CanHold
{
    public GameObject helpAction;
    public override void Prepare()
    {
    }

    public override void StartHold()
    {
        helpAction.SetActive(false);
    }

    public override void Moving()
    {
    }

    public override void EndMove()
    {
        helpAction.SetActive(true);
    }

    public override void FinishHold()
    {
    }

    public override void End()
    {
    }

    public void hideHelp()
    {
        helpAction.SetActive(false);
    }

}
