/*
 * Holds per-level game state behind IGame: scene count, level data, total time, star count,
 * minigame fails and gadget amounts. GameUIMediator writes stars and totalTime during play, and
 * WinScreenMediator reads them back for the win screen. Both must see the same instance for the
 * shown stats to match.
 */
using UnityEngine;
using Lorratro.Game.Behaviours.Gadgets;
using strange.extensions.mediation.impl;
using Lorratro.Game.Signals;

namespace Lorratro.Game.Model
{
    public class GameModel : MonoBehaviour, IGame
    {
        #region IGame stuff
        public int scenesLoaded { get; set; }
        public LevelData levelData { get; set;}

        public float totalTime { get; set; }

        private int _minigameFails = 0;
        private int _danceAmount = 0;
        private int _concussionAmount = 0;
        private int _empAmount = 0;
        private int _flashAmount = 0;
        /// <summary>
        /// Stars begin at 3, the count that StarLost decrements from.
        /// </summary>
        private int _stars = 3;

        [Inject]
        public ExitAlertSignal exitAlertSignal { get; set; }
        #endregion

        /// <summary>
        /// The constructor only sets scenesLoaded to zero; the other counters take their starting
        /// values from field initialisers.
        /// </summary>
        public GameModel()
        {
            scenesLoaded = 0;
        }

        public void EnterAlert()
        {

        }

        public void ExitAlert()
        {

        }

        public void PlayerSpotted()
        {

        }

        public void GoalReached()
        {
            
        }

        #region IGameStuff
        /// <summary>
        /// A plain pass-through to _stars; any range limits are left to callers.
        /// </summary>
        public int stars
        {
            get { return _stars; }
            set { _stars = value; }
        }

        public int minigameFails
        {
            get
            {
                return _minigameFails;
            }
            set
            {
                _minigameFails = value;
            }
        }

        /// <summary>
        /// The gadget counts, like minigameFails, simply store and return their backing fields.
        /// </summary>
        public int danceAmount
        {
            get
            {
                return _danceAmount;
            }
            set
            {
                _danceAmount = value;
            }
        }

        public int concussionAmount
        {
            get
            {
                return _concussionAmount;
            }
            set
            {
                _concussionAmount = value;
            }
        }

        public int empAmount
        {
            get
            {
                return _empAmount;
            }
            set
            {   
                _empAmount = value;
            }
        }

        public int flashAmount
        {
            get
            {
                return _flashAmount;
            }
            set
            {
                _flashAmount = value;
            }
        }
        #endregion
    }
}
