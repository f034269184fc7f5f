/*
 * Forwards Unity's renderer visibility callbacks to the assigned AIView. Start reports invisible
 * first, so the AI begins in its invisible state until the renderer is seen.
 */
namespace Lorratro.Game.Behaviours {

    using UnityEngine;
    using Lorratro.Game.Views.Characters.AI;

    public class RendererBehaviour : MonoBehaviour
    {
        public AIView ai;

        void Start()
        {
            OnBecameInvisible();
        }

        void OnBecameVisible()
        {
            ai.OnBecameVisible();
        }

        void OnBecameInvisible()
        {
            ai.OnBecameInvisible();
        }
    }
}
