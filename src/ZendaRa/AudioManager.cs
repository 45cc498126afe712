using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// Music and sound effects, played on one AudioSource that lives on its own GameObject kept
    /// across scenes. Clips load from Resources under "Audio/". Music and sound can each be
    /// switched off; both switches are kept in PlayerPrefs and are on by default.
    /// </summary>
    public class AudioManager : Singleton<AudioManager>
    {
        private const string AudioPath = "Audio/";
        private const string MusicStatusKey = "MusicStatus";
        private const string SoundStatusKey = "SoundStatus";

        private AudioSource audioSource;

        public AudioManager()
        {
            GameObject go = new GameObject("AudioManager");
            Object.DontDestroyOnLoad(go);
            audioSource = go.AddComponent<AudioSource>();
        }

        /// <summary>
        /// Turning music off stops the current music; turning it on again resumes it.
        /// </summary>
        public bool MusicStatus
        {
            get { return PlayerPrefs.GetInt(MusicStatusKey, 1) == 1; }
            set
            {
                PlayerPrefs.SetInt(MusicStatusKey, value ? 1 : 0);
                if (!value)
                {
                    audioSource.Stop();
                }
                else if (audioSource.clip != null && !audioSource.isPlaying)
                {
                    audioSource.Play();
                }
            }
        }

        public bool SoundStatus
        {
            get { return PlayerPrefs.GetInt(SoundStatusKey, 1) == 1; }
            set { PlayerPrefs.SetInt(SoundStatusKey, value ? 1 : 0); }
        }

        /// <summary>
        /// Plays the clip in a loop from its start. With music off the clip is only kept, to play
        /// once music is turned on.
        /// </summary>
        public void PlayMusic(string name)
        {
            audioSource.clip = Resources.Load<AudioClip>(AudioPath + name);
            audioSource.loop = true;
            if (MusicStatus)
            {
                audioSource.Play();
            }
        }

        public void StopMusic()
        {
            audioSource.Stop();
            audioSource.clip = null;
        }

        /// <summary>
        /// Plays the clip once over the music; nothing with sound off.
        /// </summary>
        public void PlayTone(string name)
        {
            if (SoundStatus)
            {
                audioSource.PlayOneShot(Resources.Load<AudioClip>(AudioPath + name));
            }
        }
    }
}
