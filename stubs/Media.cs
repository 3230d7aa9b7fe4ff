// Stand-in for Unity's drawing, sound and camera parts (UnityEngine): sprites, fonts, particles,
// animators with their clip events, audio sources that print what they play, and the camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Font : Object
    {
        public Font(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
        public bool flipX { get; set; }
        public int sortingOrder { get; set; }
    }

    public class ParticleSystem : Component
    {
        public float time { get; private set; }

        public void Play() { }

        public void Stop() { }

        public void Simulate(float t, bool withChildren, bool restart)
        {
            time = restart ? t : time + t;
        }
    }

    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    /// <summary>Plays its one clip each time its object turns on, sending the clip's events.</summary>
    public class Animator : Behaviour
    {
        public float speed { get; set; } = 1f;
        public AnimatorUpdateMode updateMode { get; set; }
        public float clipLength = 1f;
        public AnimationEvent[] events = new AnimationEvent[0];
        float clipTime;
        bool playing;

        /// <summary>
        /// The trigger is ignored here, unlike Unity, where it sets a parameter that can start a
        /// transition.
        /// </summary>
        public void SetTrigger(string name) { }

        internal override void OnEngineEnable()
        {
            clipTime = 0f;
            playing = true;
        }

        internal void Step()
        {
            if (!playing || !isEnabled) return;
            float before = clipTime;
            clipTime = Math.Min(clipLength, clipTime + (updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime) * speed);
            if (clipTime >= clipLength) playing = false;
            foreach (AnimationEvent e in events.Where(e => e.time > before && e.time <= clipTime))
            {
                if (gameObject.activeInHierarchy) gameObject.SendMessage(e.functionName);
            }
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;

        public void PlayOneShot(AudioClip clip) { Print(clip); }

        /// <summary>
        /// The clip prints at once, and the delay is ignored, unlike Unity, which waits that many
        /// seconds.
        /// </summary>
        public void PlayDelayed(float delay) { Print(clip); }

        public void Stop() { }

        void Print(AudioClip played)
        {
            if (volume > 0f && played != null) Console.WriteLine("sound: " + played.name);
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); }
        }

        /// <summary>
        /// This stub returns the screen point unchanged, unlike Unity, which maps pixels to world
        /// space through the camera's projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }
}
