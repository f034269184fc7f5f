/*
 * Parameterless signal CutsceneMediator dispatches when a cutscene ends; GameUIMediator resumes
 * music.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace Lorratro.Game.Signals
{
    public class CutsceneEndedSignal : Signal
    {

    }
}
