/*
 * Ties an item's hint to holding: StartHold hides helpAction and EndMove shows it again. Collision
 * scripts call hideHelp once the task is done.
 */
using UnityEngine;

public class Lv1_KeoSuaTam : CanHold {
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
