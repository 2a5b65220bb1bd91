using UnityEngine;
using System.Collections;

public class Lv4_XeBuzz : MonoBehaviour
{
    /// <summary>
    /// Runs the bus flow: intro speech, drive to the stop, boarding, drive to school, then stepping
    /// off into scene 2.
    /// </summary>
    public SkeletonAnimation nv;
    public GameObject particle_khoi, banh_1, banh_2, Canh_1, Canh_2, bg_chuyecanh, bg, nhan_vat, va_cham_xe, helpKeoNhanVat, helpXeBuzz;
    public Transform trans_xe_1, trans_truong_hoc, trans_nv_cong_truong;
    public static Lv4_XeBuzz ins;
    // Use this for initialization
    void Start()
    {
        ins = this;
        StartCoroutine(_NhanVatNoi());
    }

    /// <summary>
    /// Clicks reach this only after _XeToiTruong enables the collider.
    /// </summary>
    void OnMouseDown()
    {
        StartCoroutine(_RaKhoiXe());
    }

    public void XeToiBen()
    {
        StartCoroutine(_XeToiBen());
    }

    public void XeToiTruong()
    {
        StartCoroutine(_XeToiTruong());
    }

    IEnumerator _NhanVatNoi()
    {
        GetComponent<AudioSource>().Play();
        nv.state.SetAnimation(0, "NOICHUYEN", true);
        // Speech length follows the clip, so changing the audio retimes the intro. The AudioSource
        // must have a clip.
        yield return new WaitForSeconds(GetComponent<AudioSource>().clip.length);
        nv.state.SetAnimation(0, "dung1", true);
        GetComponent<AudioSource>().Stop();
        // Called through ins, which Start set just before this coroutine began.
        ins.XeToiBen();
    }

    IEnumerator _XeToiBen()
    {
        // bat dau xe buzz chuyen dong - hien khoi
        particle_khoi.SetActive(true);
        iTween.MoveTo(gameObject, iTween.Hash("position", trans_xe_1.position, "time", 2.5f, "easetype", iTween.EaseType.easeInSine));
        // -720 degrees is two wheel turns over the 2.5s drive.
        iTween.RotateTo(banh_1, iTween.Hash("rotation", new Vector3(0f, 0f, -720f), "time", 2.5f, "easetype", iTween.EaseType.easeInSine));
        iTween.RotateTo(banh_2, iTween.Hash("rotation", new Vector3(0f, 0f, -720f), "time", 2.5f, "easetype", iTween.EaseType.easeInSine));
        yield return new WaitForSeconds(2.5f);
        AudioManager.ins.PlayMusic("effect", 3);
        // dung lai - tat khoi di - cho phep keo nv vao xe - hien va cham xe | hien help
        particle_khoi.SetActive(false);
        // Dragging the character and the bus trigger become active only once the bus has stopped.
        nhan_vat.GetComponent<Lv4_KeoNhanVatVaoXe>().enabled = true;
        va_cham_xe.SetActive(true);
        helpKeoNhanVat.SetActive(true);
    }


    IEnumerator _XeToiTruong()
    {
        // hien thi khoi- di chuyen den truong - tat khoi - phat am thanh - return help
        particle_khoi.SetActive(true);
        // The background moves instead of the bus, so the bus looks as if it is driving. The
        // wheels turn -2520 degrees, seven turns, over the same 10s.
        iTween.MoveTo(bg, iTween.Hash("position", trans_truong_hoc.position, "time", 10f, "easetype", iTween.EaseType.easeInSine));
        iTween.RotateTo(banh_1, iTween.Hash("rotation", new Vector3(0f, 0f, -2520f), "time", 10f, "easetype", iTween.EaseType.easeInSine));
        iTween.RotateTo(banh_2, iTween.Hash("rotation", new Vector3(0f, 0f, -2520f), "time", 10f, "easetype", iTween.EaseType.easeInSine));
        yield return new WaitForSeconds(10f);
        AudioManager.ins.PlayMusic("effect", 3);
        particle_khoi.SetActive(false);
        GetComponent<Collider2D>().enabled = true;
        helpXeBuzz.SetActive(true);
    }

    IEnumerator _RaKhoiXe()
    {
        // tat collider - tat help xe buzz | di chuyen nv ra khoi xe - dat scale = 1 - phat am thanh - hien hieu ung
        GetComponent<Collider2D>().enabled = false;
        helpXeBuzz.SetActive(false);
        iTween.MoveTo(nhan_vat, iTween.Hash("position", trans_nv_cong_truong.position, "time", 1.5f, "easetype", iTween.EaseType.easeInSine));
        // Brings the scale back to 1 after boarding shrank it to zero.
        iTween.ScaleTo(nhan_vat, iTween.Hash("scale", new Vector3(1f, 1f , 1f), "time", 1.5f, "easetype", iTween.EaseType.easeInSine));
        AudioManager.ins.PlayMusic("ui", 4);
        yield return new WaitForSeconds(1.5f);
        AudioManager.ins.PlaySingle("done", 0, false);
        GM_Particle.ins.showParticle(0, nhan_vat.transform);
        // tat bg chuyen canh - sau 2.5 di chuyen sang canh 2
        yield return new WaitForSeconds(1f);
        AudioManager.ins.PlayMusic("ui", 5);
        // The overlay fades in over 1.5s before the fade object is turned off.
        iTween.ColorTo(bg_chuyecanh, iTween.Hash("a", 1f, "time", 1.5f));
        yield return new WaitForSeconds(1.5f);
        AudioManager.ins.PlayMusic("ui", 4);
        bg_chuyecanh.SetActive(false);
        Canh_2.SetActive(true);
        // Canh_1 is destroyed after Canh_2 is shown, so the swap happens in a single frame.
        Destroy(Canh_1);
    }

}
