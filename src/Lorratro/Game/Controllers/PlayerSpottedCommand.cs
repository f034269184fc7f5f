/*
 * Passes a player-spotted event on to the shared game model's PlayerSpotted method.
 */
namespace Lorratro.Game.Controllers {
    using strange.extensions.command.impl;
    using Lorratro.Game.Model;

    public class PlayerSpottedCommand : Command
    {
        [Inject]
        public IGame model { get; set; }

        public override void Execute()
        {
            model.PlayerSpotted();
        }
    }
}
