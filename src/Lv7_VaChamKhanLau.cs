/*
 * One wipe spot reporting to Lv7_KeoKhanLau. While an object with the configured tag stays in
 * contact, the spot lowers ren's alpha by 0.009 per call. When alpha reaches f_color, it reports
 * its stt to khan_lau, plays success feedback and destroys itself.
 */
using UnityEngine;

public class Lv7_VaChamKhanLau : MonoBehaviour
{
    /// <summary>
    /// Index of this spot's step in khan_lau.helpAction; it must be in range for checkDone.
    /// </summary>
    public int stt;
    public string tag = "lv7_khan_lau";
    /// <summary>
    /// Alpha at or below which the spot counts as wiped.
    /// </summary>
    public float f_color;
    public Lv7_KeoKhanLau khan_lau;
    public Renderer ren;
    private float time;
    private bool check;
    private bool isDone;

    void Start()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == tag && !isDone)
        {
            AudioManager.ins.PlaySingle("effect", 1, true);
        }
    }
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == tag && !isDone)
        {
            // For example, from alpha 1 down to an f_color of 0.1 takes about 100 stay calls at
            // 0.009 each.
            if (ren.material.color.a <= f_color && !isDone)
            {
                // Set before reporting, so any further stay callback before the deferred Destroy
                // does nothing and checkDone is called once.
                isDone = true;
                khan_lau.checkDone(stt);
                gameObject.GetComponent<Collider2D>().enabled = false;
                AudioManager.ins.PlayMusic("done", 0);
                GM_Particle.ins.showParticle(0, transform);
                Lv7_NhanVat.ins.doneAction();
                Destroy(gameObject);
            }
            else
            {
                Color col1 = ren.material.color;
                col1.a -= 0.009f;
                ren.material.color = col1;
            }
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "lv7_khan_lau")
        {
        }
    }
}
