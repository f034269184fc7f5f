/*
 * Parameterless alert signal; GameUIMediator schedules ExitAlertSignal five seconds after it.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace Lorratro.Game.Signals
{
    public class EnterAlertSignal : Signal 
    {

    }
}
