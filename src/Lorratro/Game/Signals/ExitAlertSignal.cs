/*
 * Parameterless signal GameUIMediator dispatches five seconds after each EnterAlertSignal.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace Lorratro.Game.Signals
{
    public class ExitAlertSignal : Signal 
    {

    }
}
