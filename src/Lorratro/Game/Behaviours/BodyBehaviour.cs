using UnityEngine;

namespace Lorratro.Game.Behaviours
{
    public class BodyBehaviour : MonoBehaviour
    {
        /// <summary>
        /// Uses the Transform component of the GameObject to which this component belongs.
        /// </summary>
        [HideInInspector]
        public Transform transform;
        /// <summary>
        /// Uses the Animator component of the GameObject to which this component belongs.
        /// </summary>
        [HideInInspector]
        public Animator animator;

        public void Awake()
        {
            // The transform field hides Component.transform; both fields stay null until Awake
            // runs.
            transform = GetComponent<Transform>();
			animator = GetComponent<Animator>();
        }
    }
}
