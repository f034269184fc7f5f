/*
 * Parameterless goal-reached signal that none of these mediators dispatch or listen to.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace Lorratro.Game.Signals
{
    public class GoalReachedSignal : Signal
    {

    }
}
