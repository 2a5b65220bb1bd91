/*
 * CanHold hooks: holding hides helpItem and shows helpAction, and ending a move swaps them back.
 * hideHelp clears helpAction alone.
 */
using UnityEngine;

public class Lv8_KeoBanTay : CanHold
{
    public GameObject helpItem, helpAction;
    private Animation anim;
    public override void Prepare()
    {
        anim = GetComponent<Animation>();
    }

    public override void StartHold()
    {
        helpAction.SetActive(true);
        helpItem.SetActive(false);
    }

    public override void Moving()
    {
        
    }

    public override void EndMove()
    {
        helpAction.SetActive(false);
        helpItem.SetActive(true);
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
