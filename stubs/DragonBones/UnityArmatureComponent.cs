// Stand-in for the DragonBones plug-in: the armature component and its animation player, timed on the engine stand-in's frames.
using System.Collections.Generic;
using UnityEngine;

namespace DragonBones
{
    // A clip of the armature's art data: its length in seconds and how often it plays by default (0 = loop).
    public class AnimationData
    {
        public string name;
        public float duration;
        public int playTimes;
    }

    public class AnimationState
    {
        public string name;
        public int playTimes;
        public float duration;
        public float currentTime;
        public bool isPlaying { get { return playTimes == 0 || currentTime < duration * playTimes; } }
    }

    [System.Serializable]
    public class Animation
    {
        // The clips the armature's art data holds (engine content: a test registers them as the art would).
        public Dictionary<string, AnimationData> animations = new Dictionary<string, AnimationData>();
        public AnimationState lastAnimationState { get; private set; }
        public bool isPlaying { get { return lastAnimationState != null && lastAnimationState.isPlaying; } }

        // playTimes: 0 loops, n plays n times, below 0 takes the clip's own count. An unknown clip plays nothing.
        public AnimationState Play(string animationName, int playTimes = -1)
        {
            AnimationData data;
            if (animationName == null || !animations.TryGetValue(animationName, out data))
            {
                Debug.LogWarning("Non-existent animation. " + animationName);
                return null;
            }
            lastAnimationState = new AnimationState { name = data.name ?? animationName, duration = data.duration, playTimes = playTimes < 0 ? data.playTimes : playTimes };
            return lastAnimationState;
        }

        internal void AdvanceTime(float passedTime)
        {
            if (lastAnimationState != null && lastAnimationState.isPlaying)
                lastAnimationState.currentTime += passedTime;
        }
    }

    public class UnityArmatureComponent : MonoBehaviour
    {
        [SerializeField] Animation anim = new Animation();
        public Animation animation { get { return anim; } }

        void Update() { anim.AdvanceTime(Time.deltaTime); }
    }
}
