/*
 * Carries a gadget and an amount, passed straight to GameUIView.GadgetUsed.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using Lorratro.Game.Behaviours.Gadgets;

namespace Lorratro.Game.Signals
{
    public class GadgetUsedSignal : Signal<GadgetBehaviour, int>
    {

    }
}
