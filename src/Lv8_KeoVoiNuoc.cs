/*
 * Lets the player drag the water tap. Holding it turns on the col object and the effect and hides
 * the idle icon and its animation; releasing it brings the icon and help back. FinishHold turns
 * col and the effect off. Prepare caches the renderer and the icon's Animation, which every other
 * handler uses.
 */
using UnityEngine;

public class Lv8_KeoVoiNuoc : CanHold {

    public GameObject col;
    public GameObject hieu_ung;
    public GameObject icon;
    public GameObject helpAction;

    Renderer ren;
    Animation anim;

    public override void Prepare()
    {
        ren = GetComponent<Renderer>();
        anim = icon.GetComponent<Animation>();
       
    }

    public override void StartHold()
    {
        col.SetActive(true);
        hieu_ung.SetActive(true);
        helpAction.SetActive(false);
        // Scale is reset to 1 after stopping the animation, so the icon does not stay at a scale
        // left from the animation.
        icon.transform.localScale = new Vector3(1f, 1f, 1f);
        
        anim.Stop();
        icon.SetActive(false);
        Color tmp = ren.material.color;
        tmp.a = 255f;
        ren.material.color = tmp;
    }

    public override void Moving()
    {
    }

    public override void EndMove()
    {
        anim.Play();
        helpAction.SetActive(true);
        icon.SetActive(true);
        Color tmp = ren.material.color;
        tmp.a = 1f;
        ren.material.color = tmp;
    }

    public override void FinishHold()
    {
        col.SetActive(false);
        // This is guarded for null, unlike the other uses of hieu_ung.
        if(hieu_ung != null)hieu_ung.SetActive(false);
    }

    public override void End()
    {
    }

    public void hideHelp()
    {
        helpAction.SetActive(false);
    }
}
