/*
 * Boots the game scene: it turns on the game timer flag, then builds and starts a GameContext
 * rooted here.
 */
using strange.extensions.context.impl;

namespace Lorratro.Game {

    public class GameRoot : ContextView
    {
        void Awake()
        {
            GameConstants.enableTimer = true;
            context = new GameContext(this, true);
            context.Start();
        }
    }
}
