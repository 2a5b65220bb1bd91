/*
 * CanHold hooks: holding hides icon and shows Lv8_NanMun's help, and ending a move restores both.
 * They also switch the renderer's material alpha between the held value and 1.
 */
using UnityEngine;

public class Lv8_KeoCayNanMun : CanHold
{
    public GameObject icon;
    private Renderer ren;
    public override void Prepare()
    {
        ren = GetComponent<Renderer>();
    }

    public override void StartHold()
    {
        icon.SetActive(false);
        Lv8_NanMun.ins.showHelp();
        // Accessing ren.material gives this renderer its own material instance, so the alpha
        // change affects only this object.
        Color temp = ren.material.color;
        temp.a = 255f;
        ren.material.color = temp;
    }

    public override void Moving()
    {
        
    }

    public override void EndMove()
    {
        icon.SetActive(true);
        Lv8_NanMun.ins.hideHelp();
        Color temp = ren.material.color;
        temp.a = 1f;
        ren.material.color = temp;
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
