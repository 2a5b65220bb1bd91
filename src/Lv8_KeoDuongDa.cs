/*
 * CanHold hooks: holding enables col and hieu_ung, stops and resets the icon before hiding it,
 * shows Lv8_DuongDa's next hint and changes the material alpha. Ending a move reverses the icon,
 * hint and alpha changes but leaves col and hieu_ung on; FinishHold turns those two off.
 */
using UnityEngine;

public class Lv8_KeoDuongDa : CanHold
{
    public GameObject col;
    public GameObject hieu_ung;
    public GameObject icon;
    private Renderer ren;
    private Animation anim;
    public override void Prepare()
    {
        ren = GetComponent<Renderer>();
        // anim belongs to icon, not to this object, so icon must be assigned before Prepare runs.
        anim = icon.GetComponent<Animation>();
    }

    public override void StartHold()
    {
        col.SetActive(true);
        hieu_ung.SetActive(true);
        icon.transform.localScale = new Vector3(1, 1, 1);
        anim.Stop();
        icon.SetActive(false);
        Lv8_DuongDa.ins.showHelp();
        Color temp = ren.material.color;
        temp.a = 255f;
        ren.material.color = temp;
    }

    public override void Moving()
    {
    }

    public override void EndMove()
    {
        Lv8_DuongDa.ins.hideHelp();
        icon.SetActive(true);
        anim.Play();
        Color temp = ren.material.color;
        temp.a = 1f;
        ren.material.color = temp;
    }

    public override void FinishHold()
    {
        col.SetActive(false);
        hieu_ung.SetActive(false);
    }

    public override void End()
    {

    }
}
