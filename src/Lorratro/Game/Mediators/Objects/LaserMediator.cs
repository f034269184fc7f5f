/*
 * Forwards a laser view's alarm to the global SoundAlarmSignal. It uses the same order as the
 * floor trap mediator: store the view, attach listeners, then initialise.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Lorratro.Game.Views.Objects;
using Lorratro.Game.Signals;

namespace Lorratro.Game.Mediators.Objects
{
    public class LaserMediator : InteractiveMediator
    {
        #region Injects
        [Inject]
        public LaserView view { get; set; }

        [Inject]
        public SoundAlarmSignal soundAlarmSignal { get; set; }
        #endregion

        public override void OnRegister()
        {
            SetView(view);
            UpdateListeners(true);

            view.init();
        }

        public override void OnRemove()
        {
            UpdateListeners(false);
        }

        /// <summary>
        /// Hides the base UpdateListeners with new and calls it before its own work, so the alarm
        /// handler is attached and removed alongside whatever the base wires.
        /// </summary>
        new internal void UpdateListeners(bool value)
        {
            base.UpdateListeners(value);

            if (value)
            {
                view.soundAlarmSignal.AddListener(SoundAlarm);
            }
            else
            {
                view.soundAlarmSignal.RemoveListener(SoundAlarm);
            }
        }

        private void SoundAlarm()
        {
            soundAlarmSignal.Dispatch();
        }
    }
}
