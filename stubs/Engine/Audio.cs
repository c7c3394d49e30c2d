// Stand-in for the game engine's sound: nothing is heard. A source plays from Play until Stop,
// and a mixer snapshot's TransitionTo makes it its mixer's current snapshot.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        internal AudioClip lastOneShot;
        public AudioClip clip;
        public float volume = 1f;
        public bool ignoreListenerVolume;
        public Audio.AudioMixerGroup outputAudioMixerGroup;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => lastOneShot = clip;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        internal readonly List<AudioMixerSnapshot> snapshots = new List<AudioMixerSnapshot>();
        internal AudioMixerSnapshot current;

        public AudioMixerSnapshot FindSnapshot(string name) => snapshots.FirstOrDefault(s => s.name == name);
    }

    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer;
    }

    public class AudioMixerSnapshot : Object
    {
        public AudioMixer audioMixer { get; }

        public AudioMixerSnapshot(AudioMixer mixer, string name)
        {
            audioMixer = mixer;
            this.name = name;
            mixer.snapshots.Add(this);
        }

        public void TransitionTo(float timeToReach) => audioMixer.current = this;
    }
}
