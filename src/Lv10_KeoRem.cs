/*
 * Drag hooks for the level 10 props. A hold hides helpItem, stops the Animation cached in Prepare
 * and resets the scale to 1, since a stopped animation can leave the scale mid-way. Ending a move
 * restores both the hint and the animation.
 */
using UnityEngine;

public class Lv10_KeoRem : CanHold
{
    Animation anim;
    public GameObject helpItem;
    public override void Prepare()
    {
        anim = GetComponent<Animation>();
    }

    public override void StartHold()
    {
        helpItem.SetActive(false);
        anim.Stop();
        transform.localScale = new Vector3(1, 1, 1);
    }

    public override void Moving()
    {
        
    }

    public override void EndMove()
    {
        helpItem.SetActive(true);
        anim.Play();
    }

    public override void FinishHold()
    {
        
    }

    public override void End()
    {
       
    }
}
