// Stand-in for the Unity engine (UnityEngine.dll): animation, audio, particles, sprites, colliders and
// assets. Nothing is drawn or heard: each records what it is told.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        /// <summary>Every parameter set, by name or hash; a trigger is recorded as true.</summary>
        public Dictionary<object, object> parameters = new Dictionary<object, object>();
        public static int StringToHash(string name) => name.GetHashCode();
        public void SetTrigger(string name) => parameters[name] = true;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(int id, float value) => parameters[id] = value;
    }

    public class Animation : Behaviour
    {
        /// <summary>The last clip played; the default clip is "".</summary>
        public string played;
        public void Play() => played = "";
        public void Play(string animation) => played = animation;
    }

    public struct AnimatorStateInfo
    {
        public float length;
    }

    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    /// <summary>There are no clips: a source plays until it is stopped or its scheduled end.</summary>
    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public float time, volume = 1;
        private double startAt = -1, endAt = double.MaxValue;

        public void Play() => isPlaying = true;
        public void PlayDelayed(float delay) => startAt = Time.time + delay;
        public void SetScheduledEndTime(double time) => endAt = time;

        public void Stop()
        {
            isPlaying = false;
            time = 0;
            startAt = -1;
            endAt = double.MaxValue;
        }

        internal void Tick()
        {
            if (startAt >= 0 && Time.time >= startAt)
            {
                startAt = -1;
                Play();
            }
            if (isPlaying) time += Time.deltaTime;
            if (AudioSettings.dspTime >= endAt) Stop();
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class AudioSettings
    {
        public static double dspTime => Time.time;
    }

    /// <summary>Plays for duration seconds of game time after it appears.</summary>
    public class ParticleSystem : Component
    {
        public float duration = 1;
        private float born;
        internal override void EngineAwake() => born = Time.time;
        public bool isPlaying => Time.time < born + duration;
    }

    public class SpriteRenderer : Behaviour
    {
        public Color color = Color.white;
        public bool flipX;
    }

    /// <summary>A circle around the object's position: radius times localScale.x.</summary>
    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;
        internal float Radius => radius * transform.localScale.x;
    }

    public class Sprite : Object { }

    public class TextAsset : Object
    {
        public TextAsset(string text) => this.text = text;
        public string text { get; }
    }

    public class Canvas : Behaviour { }
}
