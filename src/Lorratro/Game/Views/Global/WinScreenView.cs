/*
 * Win panel. SetLevel fills in the level number, disables the next-level button on the last level
 * and hides the panel. Show freezes game time, displays the panel and asks for the level stats
 * through requestLevelStatsSignal, while SetStars and SetTime fill in the results. The three
 * navigation actions restore Time.timeScale to 1 before sending their signal.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using Lorratro.Game.Views.Characters.Players;
using Lorratro.Main.Model;

namespace Lorratro.Game.Views.Global
{
    public class WinScreenView : View
    {
        public Text levelText;
        public Text timeText;
        public List<Image> stars;
        public Button nextLevelButton;
        public Image nextLevelImage;
        public Text nextLevelText;
        public Sprite starUnlockedSprite;

        public Signal requestLevelStatsSignal = new Signal();
        public Signal nextLevelSignal = new Signal();
        public Signal replayLevelSignal = new Signal();
        public Signal<int[], string[]> loadLevelSignal = new Signal<int[], string[]>();
        internal void init()
        {
            
        }

        public void SetLevel(int levelNumber)
        {
            levelText.text = levelNumber.ToString();

            // On the final level, PlayerModel.LEVEL_COUNT, the next-level button stops responding
            // and its image and text are drawn light grey at half opacity.
            if(levelNumber == PlayerModel.LEVEL_COUNT)
            {
                nextLevelButton.interactable = false;
                nextLevelImage.color = new Color(0.78f, 0.78f, 0.78f, 0.5f);
                nextLevelText.color = new Color(0.78f, 0.78f, 0.78f, 0.5f);
            }

            gameObject.SetActive(false);
        }

        public void SetStars(int starNumber)
        {
            // Marks the first starNumber images as unlocked, so starNumber must not exceed
            // stars.Count; images already unlocked are never reset.
            for(int i = 0; i < starNumber; i++)
            {
                stars[i].sprite = starUnlockedSprite;
            }
        }

        public void SetTime(float totalTime)
        {
            // Same mm:ss format as the HUD timer, for example 61.9 s shows "01:01".
            timeText.text =  string.Format("{0:00}:{1:00}", Mathf.FloorToInt(totalTime / 60), Mathf.FloorToInt(totalTime - Mathf.FloorToInt(totalTime / 60) * 60));
        }

        public void Show()
        {
            Time.timeScale = 0;
            gameObject.SetActive(true);
            requestLevelStatsSignal.Dispatch();
        }

        public void NextLevel()
        {
            Time.timeScale = 1;
            nextLevelSignal.Dispatch();
        }

        public void Replay()
        {
            Time.timeScale = 1;
            replayLevelSignal.Dispatch();
        }

        public void Menu()
        {
            Time.timeScale = 1;
            loadLevelSignal.Dispatch(new int[1] { UnityConstants.Scenes.MainMenu }, new string[1] { string.Empty });
        }
    }
}
