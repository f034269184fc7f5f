using strange.extensions.context.impl;

namespace Lorratro.Game {

    /// <summary>
    /// Root of a level scene.
    /// </summary>
    public class LevelRoot : ContextView
    {
        void Awake()
        {
            context = new LevelContext(this, true);
        }

        void Start()
        {
            // Bindings are made here, after every Awake in the scene has run.
            context.Start();
        }
    }
}
