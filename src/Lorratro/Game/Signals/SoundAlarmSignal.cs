/*
 * Parameterless alarm signal dispatched by floor trap and laser mediators.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace Lorratro.Game.Signals
{
    public class SoundAlarmSignal : Signal
    {

    }
}
