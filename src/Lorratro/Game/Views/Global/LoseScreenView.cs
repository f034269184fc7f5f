/*
 * Lose panel that init hides and Show displays while freezing game time with Time.timeScale 0.
 * Replay and Menu set the time scale back to 1 before sending their signal, so the next level or
 * the menu does not start frozen. Tutorial only sends its signal and leaves time frozen.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;

namespace Lorratro.Game.Views.Global
{
    public class LoseScreenView : View
    {
        public Text levelText;

        public Signal replayLevelSignal = new Signal();
        public Signal<int[], string[]> loadLevelSignal = new Signal<int[], string[]>();
        public Signal tutorialSignal = new Signal();

        internal void init()
        {
            gameObject.SetActive(false);
        }

        public void SetLevel(int levelNumber)
        {
            levelText.text = levelNumber.ToString();
        }

        public void Show()
        {
            Time.timeScale = 0;
            gameObject.SetActive(true);
        }

        public void Replay()
        {
            Time.timeScale = 1;
            replayLevelSignal.Dispatch();
        }

        public void Menu()
        {
            Time.timeScale = 1;
            // Same load request as the pause and win menus send, the main menu's build index with an
            // empty string.
            loadLevelSignal.Dispatch(new int[1] { UnityConstants.Scenes.MainMenu }, new string[1] { string.Empty });
        }

        public void Tutorial()
        {
            tutorialSignal.Dispatch();
        }
    }
}
