    /*
     * Singleton audio hub. soundSource plays all effect clips as one-shots, and musicSound is a
     * separate source that GUIManager enables or disables. OnMusic and Offmusic change only its
     * volume.
     */
    using UnityEngine;

    public class SoundManager : MonoBehaviour
    {
        private static SoundManager instance;
        public AudioSource soundSource;
        public AudioSource musicSound;
        public AudioClip buttonSound;
        public AudioClip CarSound; 
        public AudioClip carcrashSound;
        public AudioClip AgainstCarSound; 
        public AudioClip TruckCarSound;
        public AudioClip MusicSound;
        public AudioClip waterSound;
        

        public static SoundManager Instance
        {
            get
            {
                return instance;
            }
        }
        public void PlayButtonSound()
        {
            // PlayOneShot lets repeated calls overlap rather than restart the clip.
            soundSource.PlayOneShot(buttonSound);

        }
        public void PlayCarCrashSound()
        {
            soundSource.PlayOneShot(carcrashSound);

        }
        public void PlayAgainstCarSound()
        {
            soundSource.PlayOneShot(AgainstCarSound);

        }
         public void PlayCarSound()
        {
            soundSource.PlayOneShot(CarSound);

        }
         public void PlayTruckCarSound()
        {
            soundSource.PlayOneShot(TruckCarSound);

        }

        void Awake()
        {
            instance = this;
        }
        // Start is called before the first frame update
        void Start()
        {
        

        }
        public void OnMusic()
        {
            musicSound.volume = 1;
        }
        public void Offmusic()
        {
            musicSound.volume = 0;
    }

        }
