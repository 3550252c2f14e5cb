// Stand-in for the Unity engine: a sound source. Its time advances while it plays.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float time;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            time = 0;
            isPlaying = true;
        }

        public void Stop()
        {
            time = 0;
            isPlaying = false;
        }

        void Update()
        {
            if (isPlaying)
            {
                time += Time.deltaTime;
            }
        }
    }
}
