using UnityEngine;

namespace AlmeVik
{
    /// <summary>
    /// Keeps one looping or one-shot music track; the last instance to run Awake becomes the static
    /// instance, so only one should live in a scene.
    /// </summary>
    public class BackgroundSoundHandle : MonoBehaviour
    {
        private AudioSource source;
        public static BackgroundSoundHandle instance;

        void Awake()
        {
            source = (AudioSource)GetComponent(typeof(AudioSource));
            instance = this;
            // A missing "sound" key counts as 1, so music starts unmuted on a fresh install.
            int ism = PlayerPrefs.GetInt("sound", 1);
            // Any stored value other than 1 mutes, including 0 and any unexpected number.
            setMute(ism);
        }

        public void Play(AudioClip clip, bool repeated)
        {
            if (repeated)
            {
                source.loop = true;
            }
            else
            {
                source.loop = false;
            }
            // Setting the clip stops whatever was playing on this source, so a new Play always
            // replaces the current track.
            source.clip = clip;
            source.Play();
        }

        /// <summary>
        /// cho phep mute am thanh nhac nen
        /// </summary>
        /// <param name="mute">
        /// 0:mute
        /// 1:un mute
        /// </param>
        public void setMute(int mute)
        {
            //mute background music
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
