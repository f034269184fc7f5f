/*
 * Base for clickable-object mediators. It only stores a ClickableView that subclasses pass in
 * through SetView, and keeps that field out of the Inspector.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Lorratro.Game.Views.Objects;

namespace Lorratro.Game.Mediators.Objects
{
    public class ClickableMediator : Mediator
    {
        [HideInInspector]
        public ClickableView view;

        public override void OnRegister()
        {
        }

        public override void OnRemove()
        {
        }

        internal void SetView(ClickableView view)
        {
            this.view = view;            
        }
    }
}
