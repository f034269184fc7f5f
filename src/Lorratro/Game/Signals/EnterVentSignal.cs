/*
 * Carries a position from VentMediator; CameraMediator ignores the position.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace Lorratro.Game.Signals
{
    public class EnterVentSignal : Signal<Vector3> { }
}
