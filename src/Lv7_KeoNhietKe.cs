/*
 * Draggable item that swaps two hints. Holding it hides helpItem and shows helpAction. Ending the
 * move shows helpItem again and hides helpAction.
 */
using UnityEngine;

public class Lv7_KeoNhietKe : CanHold
{
    public GameObject helpItem, helpAction;
    private Renderer ren;
    public override void Prepare()
    {
        ren = gameObject.GetComponent<Renderer>();
    }

    public override void StartHold()
    {
        helpItem.SetActive(false);
        helpAction.SetActive(true);
    }

    public override void Moving()
    {
    }

    public override void EndMove()
    {
        helpItem.SetActive(true);
        helpAction.SetActive(false);
    }

    public override void FinishHold()
    {
    }

    public override void End()
    {
    }
}
