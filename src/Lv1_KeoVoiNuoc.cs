/*
 * Swaps between two hints while an item is held. StartHold turns on the optional col and hieu_ung
 * objects, hides helpItem and shows helpAction. EndMove swaps the hints back, and FinishHold turns
 * col and hieu_ung off. col and hieu_ung may be left unassigned, but helpItem and helpAction must
 * be set.
 */
using UnityEngine;

public class Lv1_KeoVoiNuoc : CanHold {
    public GameObject col;
    public GameObject hieu_ung;
    public GameObject helpItem;
    public GameObject helpAction;
    public override void Prepare()
    {
    }

    public override void StartHold()
    {
        if(col != null)
        {
            col.SetActive(true);
        }
        if(hieu_ung != null)
        {
            hieu_ung.SetActive(true);
        }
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
        if (col != null)
        {
            col.SetActive(false);
        }
        if (hieu_ung != null)
        {
            hieu_ung.SetActive(false);
        }
    }

    public override void End()
    {

    }

    public void hideHelp()
    {
        helpAction.SetActive(false);
    }
}
