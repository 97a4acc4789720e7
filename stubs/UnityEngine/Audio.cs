// Stand-in for the Unity engine (not Unity's code): sound is held, not played. A clip has a name and a
// length; a source keeps its clip, volume, mute and loop, and plays for the clip's length in game time.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        internal float clip_length;
        public float length { get { return clip_length; } }
        public int frequency { get; private set; }
        public int samples { get; private set; }
        public int channels { get; private set; }
        // a blank clip of the given length (what a host uses as a placeholder for the game's sounds)
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, clip_length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool mute, loop;
        public bool playOnAwake = true;
        public float spatialBlend;
        public float dopplerLevel = 1f;
        internal bool playing;
        internal float started_at;
        public bool isPlaying
        {
            get { return playing && clip != null && (loop || Time.time - started_at < clip.length); }
        }
        public float time { get { return isPlaying ? (Time.time - started_at) % (clip.length > 0 ? clip.length : 1) : 0f; } }
        public void Play() { playing = true; started_at = Time.time; }
        public void Stop() { playing = false; }
        public void Pause() { playing = false; }
        public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1f); }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
        void Awake() { if (playOnAwake && clip != null) Play(); }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object { }
    public class AudioMixerGroup : Object { }
}
