/*
 * Parameterless signal; GameUIMediator shows the lose screen 2.75 seconds after it.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace Lorratro.Game.Signals
{
    public class PlayerSpottedSignal : Signal
    {

    }
}
