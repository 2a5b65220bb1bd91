using UnityEngine;

namespace AlmeVik
{
    /// <summary>
    /// Plays one assigned clip; shares the "sound" preference with the music so one setting mutes
    /// both.
    /// </summary>
    public class SoundEffectHandle : MonoBehaviour
    {
        private AudioSource source;
        public static SoundEffectHandle instance;
        public AudioClip clip;


        void Awake()
        {
            source = (AudioSource)GetComponent(typeof(AudioSource));
            instance = this;
            // Missing key means unmuted; any value but 1 mutes.
            int ism = PlayerPrefs.GetInt("sound", 1);
            setMute(ism);
        }

        /// <summary>
        /// Restarts the clip from the beginning each call instead of layering copies.
        /// </summary>
        public void PlayOneShot()
        {
            source.loop = false;
            source.clip = clip;
            source.Play();
        }

        public void PlayRepeat()
        {
            source.loop = true;
            source.clip = clip;
            source.Play();
        }

        /// <summary>
        /// cho phep mute am thanh
        /// </summary>
        /// <param name="mute">
        /// 0:mute
        /// 1:un mute
        /// </param>
        public void setMute(int mute)
        {
            //mute effect
            if (mute == 1)
            {
                //un mute
                source.mute = false;
            }
            else
            {
                source.mute = true;
            }
        }

        /// <summary>
        /// cho phep hay bo qua hieu ung am thanh
        /// </summary>
        /// <param name="enable"></param>
        public void setEnable(bool enable)
        {
            source.enabled = enable;
        }
    }
}
