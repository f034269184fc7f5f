/*
 * Base for interactive-object mediators. It holds the view that subclasses pass to SetView and
 * offers an UpdateListeners that subclasses hide and call first. Its own registration hooks and
 * listener toggle do nothing.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Lorratro.Game.Views.Objects;

namespace Lorratro.Game.Mediators.Objects
{
    public class InteractiveMediator : Mediator
    {
        public InteractiveView view;

        public override void OnRegister()
        {
        }

        public override void OnRemove()
        {
        }

        internal void UpdateListeners(bool value)
        {
            if (value)
            {
            }
            else
            {
            }
        }

        internal void SetView(InteractiveView view)
        {
            this.view = view;          
        }
    }
}
