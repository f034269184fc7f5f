/*
 * Exit terminal that reports the goal "exitTerminal" the first time it is clicked within player
 * range. The clicked flag ignores every later click.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using Lorratro.Game.Behaviours.Gadgets;
using Lorratro.Game.Views.Characters.Players;
using Lorratro.Game.Views.Global;

namespace Lorratro.Game.Views.Objects
{
    public class ExitTerminalView : ClickableView
    {
        public AudioClip open;

        bool clicked;
        public Signal<string> goalClickedSignal = new Signal<string>();
        internal void init()
        {
            
        }

        protected override void OnClicked()
        {
            if (clicked)
                return;
            base.OnClicked();
            clicked = true;
            goalClickedSignal.Dispatch("exitTerminal");
        }
    }
}
