// Stand-in for the Unity engine: Animator (remembers speed and parameters), state behaviours, blend modes.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public float speed { get; set; } = 1f;
        /// <summary>
        /// Any parameter name is stored and read back here, whereas Unity keeps only parameters
        /// defined in the controller and warns about others.
        /// </summary>
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bools.TryGetValue(name, out var v); return v; }
        public void SetInteger(string name, int value) { ints[name] = value; }
        public int GetInteger(string name) { ints.TryGetValue(name, out var v); return v; }
    }

    public struct AnimatorStateInfo { }

    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public enum AnimationBlendMode { Blend = 0, Additive = 1 }
}
