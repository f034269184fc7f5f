/*
 * Spawns the level's cutscene prefab and parents it under the scene object named
 * CutsceneContainer.
 */
namespace Lorratro.Game.Controllers {
    using strange.extensions.command.impl;
    using Lorratro.Game.Model;
    using UnityEngine;
    using Lorratro.Game.Events;
    using Lorratro.Codebreaker.Signals;
    using Lorratro.Game.Views.Characters.Players;
    using Lorratro.Game.Signals;

    public class StartCutsceneCommand : Command
    {
        [Inject]
        public IGame gameModel { get; set; }

        public override void Execute()
        {
            GameObject cutscene = Object.Instantiate(gameModel.levelData.cutscenePrefab) as GameObject;

            // GameObject.Find returns null when no active object has this name, so an active
            // CutsceneContainer must exist in the scene before this runs.
            GameObject container = GameObject.Find("CutsceneContainer");
            cutscene.transform.parent = container.transform;
           
        }
    }
}
