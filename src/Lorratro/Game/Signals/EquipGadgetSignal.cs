/*
 * Carries the gadget picked in the HUD view; GameUIMediator dispatches it.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using Lorratro.Game.Behaviours.Gadgets;

namespace Lorratro.Game.Signals
{
    public class EquipGadgetSignal : Signal<GadgetBehaviour>
    {

    }
}
