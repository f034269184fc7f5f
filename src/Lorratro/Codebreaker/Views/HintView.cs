/*
 * Wraps the Button on the same object: OnTapped, public so a Button click event can call it,
 * re-dispatches as viewTappedSignal, and SetInteractable toggles the button's interactivity.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;

namespace Lorratro.Codebreaker.Views
{
    public class HintView : View
    {
        internal Signal viewTappedSignal = new Signal();

        private Button _button;

        public float HardModeOffsetX;

        private void Awake()
        {
            _button = GetComponent<Button>();
        }

        internal void Init()
        {

        }

        public void OnTapped()
        {
            viewTappedSignal.Dispatch();
        }

        public void SetInteractable(bool isInteractable)
        {
            _button.interactable = isInteractable;
        }

        public void SetHardModeOffset()
        {
            // Adds HardModeOffsetX to the current x each call, so two calls shift the hint twice
            // as far.
            transform.localPosition = new Vector3(transform.localPosition.x + HardModeOffsetX, transform.localPosition.y, transform.localPosition.z);
        }
    }
}
