/*
 * Turns a floor trap view's alarm into the global SoundAlarmSignal. The view is stored in
 * InteractiveMediator and listeners are attached before the view is initialised.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Lorratro.Game.Views.Objects;
using Lorratro.Game.Signals;

namespace Lorratro.Game.Mediators.Objects
{
    public class FloorTrapMediators : InteractiveMediator
    {
        #region Injects
        [Inject]
        public FloorTrapView view { get; set; }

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
        /// The new keyword hides InteractiveMediator.UpdateListeners instead of overriding it, so a
        /// call through an InteractiveMediator reference runs the base version. The base is called
        /// first so whatever it wires stays in step.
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
