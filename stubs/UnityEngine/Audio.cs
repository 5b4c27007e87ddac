// Stand-in for Unity's engine (part: audio), so the game's scripts run without Unity.
namespace UnityEngine
{
    public class AudioClip : Object { }

    // Nothing sounds; the source keeps what it was told.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void PlayOneShot(AudioClip clip) { }
    }
}
