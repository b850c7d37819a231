// Stand-in for the Unity engine's audio and animation: a sound played is one line on standard
// output; an Animation only records which state it plays.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound " + clip.name);
        }
    }

    public class AnimationState
    {
        public string name;
        public float speed = 1f, time, length = 1f;
    }

    public class Animation : Behaviour, IEnumerable
    {
        internal readonly List<AnimationState> states = new List<AnimationState>();
        AnimationState playing;
        float since;

        public AnimationState this[string name]
        {
            get { return states.Find(s => s.name == name); }
        }

        public bool isPlaying
        {
            get { return playing != null && Time.time - since < playing.length; }
        }

        public void Play(string animation)
        {
            playing = this[animation];
            since = Time.time;
        }

        public IEnumerator GetEnumerator()
        {
            return states.GetEnumerator();
        }
    }
}
