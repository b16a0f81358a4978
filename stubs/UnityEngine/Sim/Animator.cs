// Stand-in for Unity's Animator, AnimatorStateInfo, RuntimeAnimatorController and StateMachineBehaviour: records the state played and sends the clips' animation events.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        // Animation events: state name -> messages its clip sends to this gameObject. A clip is
        // treated as very short, so they are sent on the next frame after the state is played
        // (Play or SetTrigger), if the Animator is still enabled and its object active.
        //   SpawnIn    -> SpawnedIn               TileCharacter shows its health bar
        //   FadeOut    -> Despawn                 CombatCharacter/TileCharacter go back to the pool
        //   Transition -> OnAnimPlayCurrentScene  IntroStoryController shows the next story scene
        // Left out: LightSpeedManager's SpeedUp/SpeedDown/AnimEvent_ShuffleBackground, VortexController's
        // PlayRippleEffect/PlayParticleEffect, AnimEventListener.PlaySFX(string) and Intro.LoadLevel
        // (no state of src names when they would play).
        static readonly Dictionary<string, string[]> Events = new Dictionary<string, string[]>
        {
            { "SpawnIn", new[] { "SpawnedIn" } },
            { "FadeOut", new[] { "Despawn" } },
            { "Transition", new[] { "OnAnimPlayCurrentScene" } },
        };

        readonly Dictionary<int, string> states = new Dictionary<int, string>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            Enter(layer < 0 ? 0 : layer, stateName);
        }

        // A trigger moves to the state of the same name.
        public void SetTrigger(string name)
        {
            Enter(0, name);
        }

        public void ResetTrigger(string name)
        {
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            string name;
            states.TryGetValue(layerIndex, out name);
            return new AnimatorStateInfo(name);
        }

        public static int StringToHash(string name)
        {
            unchecked
            {
                int h = (int)2166136261;
                foreach (char c in name ?? "")
                    h = (h ^ c) * 16777619;
                return h;
            }
        }

        void Enter(int layer, string state)
        {
            states[layer] = state;
            string[] messages;
            if (!Events.TryGetValue(state, out messages) || !enabled || !gameObject.activeInHierarchy)
                return;
            Host.Defer(() =>
            {
                if (this == null || !enabled || !gameObject.activeInHierarchy)
                    return;
                foreach (string m in messages)
                    gameObject.SendMessage(m, SendMessageOptions.DontRequireReceiver);
            });
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string name;

        internal AnimatorStateInfo(string name)
        {
            this.name = name;
        }

        public bool IsName(string name) { return this.name != null && this.name == name; }
        public int shortNameHash { get { return Animator.StringToHash(name); } }
        public int fullPathHash { get { return Animator.StringToHash("Base Layer." + name); } }
        // Clips are treated as very short: a played state has already reached its end.
        public float normalizedTime { get { return name == null ? 0f : 1f; } }
        public float length { get { return 0f; } }
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }
}
