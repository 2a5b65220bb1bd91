/*
 * Plays the narrated intro as a chain of coroutines stepped by num. _showDialog pops the bubble in
 * at trans_dialog[num], animates the speaker and waits out clip nv_noi[num]. _hideDialog shrinks
 * the bubble, raises num and picks the next step. The order is dialogues 0, 1 and 2, Lisa's move
 * and dialogue 3, the letter with clips 4, 7, 8 and 9, then dialogues 5 and 6. So nv_noi needs ten
 * clips, and item_dialog and trans_dialog need seven entries each.
 */
using UnityEngine;
using System.Collections;

public class GM_Intro : MonoBehaviour
{
    public SkeletonAnimation ban_trai;
    public SkeletonAnimation ban_gai;
    public SkeletonAnimation nhan_vat;

    public GameObject lisa;
    public GameObject la_thu_tren_tay;
    public GameObject bg_popup;
    public GameObject la_thu;

    public AudioClip[] nv_noi;
    // 0 : xin chao
    // 1: ban trai noi
    // 2: gai noi
    // 3: xin dc ko
    // 4: phep thuat o moi tronga la thu
    // 5: Chao mung ban den
    // 6: Duong phe chi huong dan
    // 7: chuc may man 
    // 8: Luu y
    // 9: Luu y 2

    public GameObject dialog;
    public GameObject[] item_dialog;
    public Transform[] trans_dialog;

    /// <summary>
    /// The current dialogue index. _hideDialog steps it by one and _docLaThu sets it directly.
    /// </summary>
    int num = 0;

    AudioSource audio;
    void Start()
    {
        audio = GetComponent<AudioSource>();
        showDialog();
    }

    /// <summary>
    /// Plays nv_noi[num] once on this object's AudioSource.
    /// </summary>
    public void PlayAudioNV()
    {
        audio.clip = nv_noi[num];
        audio.loop = false;
        audio.Play();
    }

    //Show Dialog
    void showDialog()
    {
        StartCoroutine(_showDialog());
    }
    IEnumerator _showDialog()
    {
        AudioManager.ins.PlayMusic("ui", 4);

        // The bubble is placed before it scales up, so it grows at the speaker's spot.
        dialog.transform.position = trans_dialog[num].position;
        iTween.ScaleTo(dialog, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
        yield return new WaitForSeconds(0.5f);

        item_dialog[num].SetActive(true);
        iTween.ColorTo(item_dialog[num], iTween.Hash("a", 1f, "time", 0.5f));
        yield return new WaitForSeconds(0.5f);


        //Animation nhân vật nói
        if (num == 0)
        {
            // Only indices 0 to 3 have a speaking animation; dialogues 5 and 6 play voice alone.
            nhan_vat.state.SetAnimation(0, "NOICHUYEN", true);
        }
        else if (num == 1)
        {
            ban_trai.state.SetAnimation(0, "noi", true);
        }
        else if (num == 2)
        {
            nhan_vat.state.SetAnimation(0, "NOICHUYEN", true);
        }
        else if (num == 3)
        {
            lisa.GetComponent<Animator>().SetTrigger("noi");
        }

        //nhay tieng noi
        PlayAudioNV();

        //cho animation và âm thanh tắt
        yield return new WaitForSeconds(nv_noi[num].length);

        //Animation nhân vật dừng
        if (num == 0)
        {
            nhan_vat.state.SetAnimation(0, "dung1", true);
        }
        else if (num == 1)
        {
            ban_trai.state.SetAnimation(0, "dung", true);
        }
        else if (num == 2)
        {
            nhan_vat.state.SetAnimation(0, "dung1", true);
        }
        else if (num == 3)
        {
            lisa.GetComponent<Animator>().SetTrigger("dung");
        }
        //Tat Dialog
        StartCoroutine(_hideDialog());
    }

    IEnumerator _hideDialog()
    {
        AudioManager.ins.PlayMusic("ui", 5);
        iTween.ScaleTo(dialog, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
        yield return new WaitForSeconds(0.5f);

        item_dialog[num].SetActive(false);

        // num rises only after item_dialog[num] is hidden, since hiding uses the old index.
        num++;
        yield return new WaitForSeconds(0.3f);

        // After the increment, 1, 2 and 6 show the next bubble, 3 brings Lisa in, 4 opens the
        // letter and 7 ends the intro. 5 never reaches this point because _docLaThu sets it
        // itself.
        if (num == 1 || num == 2 || num == 6)
        {
            showDialog();
        }
        else if (num == 3)
        {
            StartCoroutine(_moveLisa());
        }
        else if (num == 4)
        {
            StartCoroutine(_docLaThu());
        }
        else if (num == 7)
        {
            GM_Complete_Level.ins.NextLevel();
        }
    }

    IEnumerator _moveLisa()
    {
        lisa.GetComponent<Animator>().SetTrigger("dung");
        // Lisa idles, then slides to local x 2.85 before dialogue 3 opens.
        iTween.MoveTo(lisa, iTween.Hash("x", 2.85f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
        yield return new WaitForSeconds(0.5f);

        showDialog();
    }

    IEnumerator _docLaThu()
    {
        // The letter in hand bursts into particles and is destroyed before the full letter scales
        // up.
        GM_Particle.ins.showParticle(0, la_thu_tren_tay.transform);
        AudioManager.ins.PlaySingle("effect", 0, false);
        Destroy(la_thu_tren_tay);

        //Doc la thu
        bg_popup.SetActive(true);
        AudioManager.ins.PlayMusic("ui", 4);
        iTween.ScaleTo(la_thu, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.4f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.4f);

        PlayAudioNV();
        yield return new WaitForSeconds(nv_noi[num].length);
        // The clips play back to back: 4 first, because num is already 4 here, then 7, 8 and 9,
        // each awaited for its own length.
        num = 7;

        PlayAudioNV();
        yield return new WaitForSeconds(nv_noi[num].length);
        num = 8;

        PlayAudioNV();
        yield return new WaitForSeconds(nv_noi[num].length);
        num = 9;

        PlayAudioNV();
        yield return new WaitForSeconds(nv_noi[num].length);

        AudioManager.ins.PlayMusic("ui", 5);
        iTween.ScaleTo(la_thu, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0.4f, "easetype", iTween.EaseType.linear));
        bg_popup.SetActive(false);

        // Jumping to 5 resumes the bubble sequence, so the next increment reaches 6.
        num = 5;
        showDialog();
    }
}
