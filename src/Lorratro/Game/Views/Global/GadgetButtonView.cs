/*
 * Shows a gadget's remaining uses either as a number in the amount text or, when no text is
 * linked, as an on/off sprite. With no text, zero uses shows offState and any other value shows
 * onState. init must run first, because ToggleOn and ToggleOff write to the Image cached there.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;

namespace Lorratro.Game.Views.Global
{
    public class GadgetButtonView : View
    {
        public Text amount;
        public Sprite onState;
        public Sprite offState;
        Image image;

        internal void init()
        {
            image = GetComponent<Image>();
        }

        public void SetAmount(int value)
        {
            if (amount != null)
            {
                amount.text = value.ToString();
            }
            else if(value == 0)
            {
                ToggleOff();
            }
            else
            {
                ToggleOn();
            }
        }

        public void ToggleOn()
        {
            image.sprite = onState;
        }

        public void ToggleOff()
        {
            image.sprite = offState;
        }
    }
}
