/*
 * Carries a goal type string from exit doors and exit terminals.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace Lorratro.Game.Signals
{
    public class GoalClickedSignal : Signal<string>
    {

    }
}
