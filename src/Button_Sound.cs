/*
 * Mutes and unmutes the game. The choice lives in the sound PlayerPrefs key, default 1 meaning on,
 * and _LoadSound applies it to bg_sound, the listener volume and the icon.
 */
using UnityEngine;

public class Button_Sound : MonoBehaviour {
    public AudioSource bg_sound;
    bool isActive;
    public Sprite[] sp;
    // Use this for initialization
    void Start()
    {
        _LoadSound();
    }

    void OnMouseDown()
    {
        _activveSound();
    }

    void _activveSound()
    {
        // The current state is read from PlayerPrefs, not from the field, so every click flips
        // whatever was last saved.
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            isActive = false;
        }
        else
        {
            isActive = true;
        }

        if (!isActive)
        {
            isActive = true;
            AudioListener.volume = 0;
            PlayerPrefs.SetInt("sound", 0);
        }
        else
        {
            isActive = false;
            AudioListener.volume = 1;
            PlayerPrefs.SetInt("sound", 1);
        }

        PlayerPrefs.Save();
        _LoadSound();
    }

    void _LoadSound()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            bg_sound.Play();
            AudioListener.volume = 1;
            // sp[0] is the sound-on icon and sp[1] the sound-off icon, so sp needs at least two
            // sprites.
            GetComponent<SpriteRenderer>().sprite = sp[0];
        }
        else
        {
            bg_sound.Stop();
            AudioListener.volume = 0;
            GetComponent<SpriteRenderer>().sprite = sp[1];
        }
    }
}
